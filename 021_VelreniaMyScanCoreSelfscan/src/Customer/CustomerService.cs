/*
 * Looks up and registers loyalty customers by card number through the business server REST client,
 * which must be non-null at construction. Both methods check the card number locally first. When
 * it is null or empty, they log that and return a default without calling the server: an empty
 * CustomerData for lookups and false for registration. Otherwise the client's result is used,
 * mapped into CustomerData for lookups and returned as is for registration.
 */
using Velrenia.MyScan.Core.Customer;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using System;

namespace Velrenia.MyScan.Core.Selfscan.Customer
{
    /// <summary>
    /// Fetches customer information from business server.
    /// </summary>
    public class CustomerService : ICustomerService
    {
        private readonly IBusinessServerRestClient _bussinessServerRestClient;

        public CustomerService(IBusinessServerRestClient bussinessServerRestClient)
        {
            _bussinessServerRestClient = bussinessServerRestClient ?? throw new ArgumentNullException(nameof(bussinessServerRestClient));
        }

        /// <summary>
        /// Gets customer data from business server.
        /// </summary>
        public CustomerData GetCustomerData(string cardNumber)
        {
            // A whitespace-only card number passes this check and is still sent to the server.
            if (string.IsNullOrEmpty(cardNumber))
            {
                LogService.Instance.Info("Invalid cardNumber given to the GetCustomerData method");
                return new CustomerData();
            }

            var customerDataDto = _bussinessServerRestClient.GetCustomerDataInfo(cardNumber);

            return CustomerDataMapper.Map(customerDataDto);
        }

        /// <summary>
        /// Registers a Loyalty customer at the business server.
        /// </summary>
        public bool RegisterLoyaltyCustomer(string cardNumber)
        {
            // Starts as false, so an invalid card number reports a failed registration.
            var successfulRegistration = false;
            if (string.IsNullOrEmpty(cardNumber))
            {
                LogService.Instance.Info("Invalid cardNumber given to the RegisterLoyaltyCustomer method");
            }
            else
            {
                successfulRegistration = _bussinessServerRestClient.RegisterLoyaltyCustomer(cardNumber);
            }
            return successfulRegistration;
        }
    }
}
