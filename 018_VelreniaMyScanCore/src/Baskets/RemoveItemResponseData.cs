using System;
using System.Collections.Generic;

using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// The data from a remove item response.
    /// </summary>
    public sealed class RemoveItemResponseData
    {
        internal static RemoveItemResponseData CreateForSuccess(IBasket basket, IEnumerable<Advertisement> advertisements, Item item)
        {
            return new RemoveItemResponseData(basket, advertisements, item);
        }

        internal static RemoveItemResponseData CreateForError(IBasket basket, ItemBarcode barcode, RemoveItemErrorCode errorCode)
        {
            return new RemoveItemResponseData(basket, barcode, errorCode);
        }

        internal static RemoveItemResponseData CreateForError(IBasket basket, Item item, RemoveItemErrorCode errorCode)
        {
            return new RemoveItemResponseData(basket, item, errorCode);
        }

        private RemoveItemResponseData(IBasket basket, ItemBarcode barcode, RemoveItemErrorCode errorCode) : this(basket)
        {
            Success = false;
            Barcode = barcode;
            ErrorCode = errorCode;
        }

        private RemoveItemResponseData(IBasket basket)
        {
            Basket = basket ?? throw new ArgumentNullException(nameof(basket));
        }

        private RemoveItemResponseData(IBasket basket, Item item, RemoveItemErrorCode errorCode) : this(basket)
        {
            Success = false;
            Item = item;
            ErrorCode = errorCode;
        }

        private RemoveItemResponseData(IBasket basket, IEnumerable<Advertisement> advertisements, Item item) : this(basket)
        {
            Advertisements = advertisements;
            Item = item;
            Success = true;
        }

        /// <summary>
        /// True if the remove operation was successful; false otherwise.
        /// </summary>
        public bool Success { get; }

        /// <summary>
        /// The advertisements for the basket after the remove operation.
        /// </summary>
        public IEnumerable<Advertisement> Advertisements { get; }

        /// <summary>
        /// The removed item.
        /// </summary>
        public Item Item { get; }

        /// <summary>
        /// The barcode of the removed item.
        /// </summary>
        public ItemBarcode Barcode { get; }

        /// <summary>
        /// The error code in case the remove operation failed.
        /// </summary>
        public RemoveItemErrorCode? ErrorCode { get; }

        /// <summary>
        /// The updated basket instance.
        /// </summary>
        public IBasket Basket { get; set; }
    }
}
