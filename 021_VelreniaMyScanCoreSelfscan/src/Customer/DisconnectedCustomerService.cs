using Velrenia.MyScan.Core.Customer;

namespace Velrenia.MyScan.Core.Selfscan.Customer
{
    /// <summary>
    /// Used as a place holder for customer service when self-scan is not connected.
    /// </summary>
    public class DisconnectedCustomerService : ICustomerService
    {
        /// <summary>
        /// Gets empty customer data.
        /// </summary>
        public CustomerData GetCustomerData(string cardNumber)
        {
            return new CustomerData();
        }

        public bool RegisterLoyaltyCustomer(string cardNumber)
        {
            return false;
        }
    }
}
