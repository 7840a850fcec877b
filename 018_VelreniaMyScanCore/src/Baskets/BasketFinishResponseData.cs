/*
 * Holds the outcome of finishing a basket in one of four shapes, each built by its own internal
 * factory: success with a receipt id, error with a code, rescan required, or rescan message. Three
 * private constructors set every property, so each shape has a fixed mix of values. Success is
 * true only on the success path, and ErrorCode is non-null only on the error path. Advertisements
 * is never null, because it falls back to a shared empty array.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketFinishResponseData
    {
        /// <summary>
        /// The attribute hides the backing field in the debugger; the ErrorCode property shows the
        /// same value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly BasketFinishErrorCode? errorCode;

        internal static BasketFinishResponseData CreateForSuccess(IBasket basket, string posRescanBarcode, string receiptId, IEnumerable<Advertisement> advertisements = null)
        {
            return new BasketFinishResponseData(basket, posRescanBarcode, receiptId, advertisements);
        }

        internal static BasketFinishResponseData CreateForError(IBasket basket, BasketFinishErrorCode errorCode, IEnumerable<Advertisement> advertisements = null)
        {
            return new BasketFinishResponseData(basket, errorCode, advertisements);
        }

        internal static BasketFinishResponseData CreateForRescanRequired(IBasket basket)
        {
            // A rescan-required result carries an empty TransferredBasketId and never any
            // advertisements.
            return new BasketFinishResponseData(basket, true, false, string.Empty);
        }

        internal static BasketFinishResponseData CreateForRescanMessage(IBasket basket, string posRescanBarcode)
        {
            // A rescan message passes its barcode through as TransferredBasketId, with both flags
            // set the other way round from CreateForRescanRequired.
            return new BasketFinishResponseData(basket, false, true, posRescanBarcode);
        }

        /// <summary>
        /// Both rescan factories share this constructor. Success is false and ErrorCode is null, so
        /// a caller tells a rescan result from an error by the null ErrorCode and the flags.
        /// </summary>
        private BasketFinishResponseData(IBasket basket, bool rescanRequired, bool rescanMessage, string posRescanBarcode)
        {
            Success = false;
            errorCode = null;
            ReceiptId = null;
            RescanRequired = rescanRequired;
            RescanMessage = rescanMessage;
            TransferredBasketId = posRescanBarcode;
            Advertisements = NoAdvertisements;
            Basket = basket;
        }

        private BasketFinishResponseData(IBasket basket, BasketFinishErrorCode errorCode, IEnumerable<Advertisement> advertisements)
        {
            Success = false;
            this.errorCode = errorCode;
            ReceiptId = null;
            RescanRequired = false;
            RescanMessage = false;
            TransferredBasketId = string.Empty;
            Advertisements = advertisements ?? NoAdvertisements;
            Basket = basket;
        }

        private BasketFinishResponseData(IBasket basket, string posRescanBarcode, string receiptId, IEnumerable<Advertisement> advertisements)
        {
            Success = true;
            errorCode = null;
            ReceiptId = receiptId;
            RescanRequired = false;
            RescanMessage = false;
            TransferredBasketId = posRescanBarcode;
            Advertisements = advertisements ?? NoAdvertisements;
            Basket = basket;
        }

        public IBasket Basket { get; }
        public IEnumerable<Advertisement> Advertisements { get; }
        public BasketFinishErrorCode? ErrorCode => errorCode;
        public bool Success { get; }
        public string ReceiptId { get; }
        public bool RescanRequired { get; }
        public bool RescanMessage { get; }
        public string TransferredBasketId { get; }

        /// <summary>
        /// A zero-length array shared by every instance; it stands in for missing advertisements.
        /// </summary>
        private static readonly Advertisement[] NoAdvertisements = new Advertisement[0];
    }
}
