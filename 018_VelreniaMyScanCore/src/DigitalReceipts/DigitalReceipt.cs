using System;

namespace Velrenia.MyScan.Core.DigitalReceipts
{
    /// <summary>
    /// Stellt das digitalen Kassenbon dar.
    /// </summary>
    public sealed class DigitalReceipt
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DigitalReceipt"/> Klasse.
        /// </summary>
        /// <param name="customerId">Die Kundennummer.</param>
        /// <param name="receiptId">Die Servicenummer, der Warenkorbnummer.</param>
        /// <param name="receiptData">Die digitalen Bondata.</param>
        internal DigitalReceipt(string customerId, string receiptId, string receiptData)
        {
            CustomerId = customerId ?? throw new ArgumentNullException(nameof(customerId));
            ReceiptId = receiptId ?? throw new ArgumentNullException(nameof(receiptId));
            ReceiptData = receiptData;
        }

        /// <summary>
        /// Ruft die Kundennummer ab.
        /// </summary>
        public string CustomerId { get; }

        /// <summary>
        /// Ruft die Servicenummer, der Warenkorbnummer ab.
        /// </summary>
        public string ReceiptId { get; }

        /// <summary>
        /// Ruft die digitalen Bondata ab.
        /// </summary>
        public string ReceiptData { get; }
    }
}
