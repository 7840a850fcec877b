using System;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.DigitalReceipts
{
    /// <summary>
    /// Stellt einen Dienst bereit, um den digitalen Kassenbon hinzuzufügen.
    /// </summary>
    internal class LogDigitalReceiptService : IDigitalReceiptService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LogDigitalReceiptService"/> Klasse.
        /// </summary>
        /// <param name="digitalReceiptService">Ein digitaler Kassenbon.</param>
        public LogDigitalReceiptService(IDigitalReceiptService digitalReceiptService)
        {
            _digitalReceiptService = digitalReceiptService ?? throw new ArgumentNullException(nameof(digitalReceiptService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        /// <summary>
        /// Ruft den digitalen Kassenbon ab.
        /// </summary>
        /// <param name="customerId">Die Mitgliedsnummer.</param>
        /// <param name="receiptId">Die Servicenummer, der Warenkorbnummer.</param>
        /// <returns>Eine Instanz von der <see cref="GetDigitalReceiptResponseData"/>-Klasse.</returns>
        public Task<GetDigitalReceiptResponseData> GetAsync(string customerId, string receiptId)
        {
            return _logExecutor.Execute(nameof(GetAsync), () => _digitalReceiptService.GetAsync(customerId, receiptId));
        }

        private readonly IDigitalReceiptService _digitalReceiptService;
        private readonly LogExecutor _logExecutor;
    }
}
