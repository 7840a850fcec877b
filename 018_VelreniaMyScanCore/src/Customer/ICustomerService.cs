namespace Velrenia.MyScan.Core.Customer
{
    public interface ICustomerService
    {
        /// <summary>
        /// Retrieves the loyalty customer defined by the card number and returns the <see cref="CustomerData"/>
        /// </summary>
        /// <returns>Data for the given card number or null if id cannot be found</returns>
        CustomerData GetCustomerData(string cardNumber);

        /// <summary>
        /// Register a loyalty customer using the cardNumber, i.e. loyalty card
        /// </summary>
        /// <returns>
        /// false if customer could not be registered
        /// </returns>
        bool RegisterLoyaltyCustomer(string cardNumber);
    }
}
