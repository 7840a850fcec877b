/*
 * Event data holding the retrieved digital receipt as a string; null, empty or whitespace-only
 * data is rejected with ArgumentNullException.
 */
using System;

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class DigitalReceiptRetrievedEventArgs : BasketEventArgs
    {
        internal DigitalReceiptRetrievedEventArgs(IBasket basket, string receiptData) : base(basket)
        {
            ReceiptData = string.IsNullOrWhiteSpace(receiptData) ? throw new ArgumentNullException(nameof(receiptData)) : receiptData;
        }

        public string ReceiptData { get; private set; }
    }
}
