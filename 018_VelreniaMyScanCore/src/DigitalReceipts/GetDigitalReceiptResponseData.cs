using System;

namespace Velrenia.MyScan.Core.DigitalReceipts
{
    /// <summary>
    /// Repräsentiert die Daten zu einer Kassenbonanfrage.
    /// </summary>
    public sealed class GetDigitalReceiptResponseData
    {
        /// <summary>
        /// Erstellt eine Instanz von der <see cref="GetDigitalReceiptResponseData"/>-Klasse für einen Fehler.
        /// </summary>
        /// <returns>Eine Instanz von der <see cref="GetDigitalReceiptResponseData"/>-Klasse.</returns>
        internal static GetDigitalReceiptResponseData CreateForError()
        {
            return new GetDigitalReceiptResponseData
            {
                Success = false, 
                Receipt = null
            };
        }

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="GetDigitalReceiptResponseData"/>-Klasse für die Erfassung erfolgreich.
        /// </summary>
        /// <param name="receipt">Ein digitaler Kassenbon.</param>
        /// <returns>Eine Instanz der <see cref="GetDigitalReceiptResponseData"/>-Klasse.</returns>
        internal static GetDigitalReceiptResponseData CreateForSuccess(DigitalReceipt receipt)
        {
            if (receipt == null)
            {
                throw new ArgumentNullException(nameof(receipt));
            }

            return new GetDigitalReceiptResponseData
            {
                Success = true,
                Receipt = receipt
            };
        }

        private GetDigitalReceiptResponseData()
        { }

        /// <summary>
        /// Ruft einen Wert ab, der angibt, ob die Erfassung erfolgreich war.
        /// </summary>
        /// <value>true, falls die Erfassung erfolgreich war, andernfalls false.</value>
        public bool Success { get; private set; }

        /// <summary>
        /// Ruft den digitalen Kassenbon ab.
        /// </summary>
        /// <value>Die<see cref="DigitalReceipt"/>.</value>
        public DigitalReceipt Receipt { get; private set; }
    }
}
