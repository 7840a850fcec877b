using System;

using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Errors;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Event arguments for the RemoveItemFailed event.
    /// </summary>
    public sealed class RemoveItemFailedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// The barcode of the not removed item.
        /// </summary>
        public ItemBarcode Barcode { get; }

        /// <summary>
        /// The not removed item.
        /// </summary>
        public Item Item { get; }

        /// <summary>
        /// The error code of the failed error.
        /// </summary>
        public RemoveItemErrorCode ErrorCode { get; }

        internal RemoveItemFailedEventArgs(IBasket basket, ItemBarcode barcode, RemoveItemErrorCode errorCode) : base(basket)
        {
            Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));
            ErrorCode = errorCode;
        }

        internal RemoveItemFailedEventArgs(IBasket basket, Item item, RemoveItemErrorCode errorCode) : base(basket)
        {
            Item = item ?? throw new ArgumentNullException(nameof(item));
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Error information form the operation.
        /// </summary>
        public ErrorInfo ErrorInfo => new ErrorInfo(4, (int)ErrorCode, ErrorCode.ToString());
    }
}
