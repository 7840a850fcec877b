/*
 * Delivers add-item outcomes as a returned AddItemResponseData instead of events. Each static
 * helper creates a fresh handler for one response, runs the base routine and returns ResponseData.
 * That routine sets ResponseData in exactly one of the three overrides. RaiseEvents is false here,
 * unlike in the synchronous handler.
 */
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Add
{
    internal class AddResponseHandlerAsync : AddResponseHandler
    {
        /// <summary>
        /// False is passed on to UpdateShoppingList in the success path.
        /// </summary>
        protected override bool RaiseEvents { get; } = false;

        public AddResponseHandlerAsync(IBasketAddHelper basketAddHelper, ItemBarcode barcode) : base(basketAddHelper, barcode)
        {
        }

        public static AddItemResponseData Handle(IBasketAddHelper basketAddHelper, ItemBarcode barcode, BasketProcessorResponse response)
        {
            AddResponseHandlerAsync responseHandler = new AddResponseHandlerAsync(basketAddHelper, barcode);

            responseHandler.Handle(response);

            return responseHandler.ResponseData;
        }

        public static AddItemResponseData HandleUnknown(IBasketAddHelper basketAddHelper, ItemBarcode barcode, BasketProcessorResponse response)
        {
            AddResponseHandlerAsync responseHandler = new AddResponseHandlerAsync(basketAddHelper, barcode);

            responseHandler.HandleUnknown(response);

            return responseHandler.ResponseData;
        }

        /// <summary>
        /// Null until Handle or HandleUnknown has run; then exactly one branch of the base routine
        /// assigns it.
        /// </summary>
        public AddItemResponseData ResponseData { get; private set; }

        protected override void HandleError(AddItemErrorCode addItemErrorCode, IEnumerable<Advertisement> advertisements)
        {
            // The advertisements are null for every error except ItemNotAllowed.
            ResponseData = AddItemResponseData.CreateForError(BasketAddHelper.Basket, addItemErrorCode, advertisements);
        }

        protected override void HandlePackagingRequired(Item item, IEnumerable<Packaging> availablePackagings)
        {
            ResponseData = AddItemResponseData.CreateForPackagingRequired(BasketAddHelper.Basket, item, availablePackagings);
        }

        protected override void HandleSuccess(Item item, bool ageVerificationRequired, IEnumerable<Advertisement> advertisements)
        {
            ResponseData = AddItemResponseData.CreateForSuccess(BasketAddHelper.Basket, item, ageVerificationRequired, advertisements);
        }
    }
}
