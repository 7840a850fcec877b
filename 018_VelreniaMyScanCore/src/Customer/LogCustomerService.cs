using System;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Customer
{
    /// <summary>
    /// Stellt einen Customer-Daten-Service bereit, um Kunden Daten zu bekommen.
    /// </summary>
    internal class LogCustomerService : ICustomerService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LogCustomerService"/> Klasse.
        /// </summary>
        /// <param name="customerService">Ein Customer-Servicedata.</param>
        public LogCustomerService(ICustomerService customerService)
        {
            _customerService = customerService ?? throw new ArgumentNullException(nameof(customerService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        /// <summary>
        /// Ruft die Customer-Data ab.
        /// </summary>
        /// <param name="cardNumber">Die Kartennummer.</param>
        /// <returns>Eine Customer-Daten Element.</returns>
        public CustomerData GetCustomerData(string cardNumber)
        {
            return _logExecutor.Execute(nameof(GetCustomerData), () => _customerService.GetCustomerData(cardNumber));
        }

        /// <summary>
        /// Registriert ein Treueprogrammkunden.
        /// </summary>
        /// <param name="cardNumber">Die Kartennummer.</param>
        /// <returns>true wenn erfolgreich, anderenfalls false.</returns>
        public bool RegisterLoyaltyCustomer(string cardNumber)
        {
            return _logExecutor.Execute(nameof(RegisterLoyaltyCustomer), () => _customerService.RegisterLoyaltyCustomer(cardNumber));
        }

        private readonly ICustomerService _customerService;
        private readonly LogExecutor _logExecutor;
    }
}
