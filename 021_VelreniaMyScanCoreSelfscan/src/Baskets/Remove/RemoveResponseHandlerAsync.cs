/*
 * Records the remove outcome in Result instead of raising events, and keeps shopping list updates
 * silent.
 */
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Remove
{
    internal class RemoveResponseHandlerAsync : RemoveResponseHandler
    {
        /// <summary>
        /// Null until a Handle call runs; each later call overwrites it.
        /// </summary>
        internal RemoveItemResponseData Result { get; private set; }
        /// <summary>
        /// False, so UpdateShoppingList is told not to raise events while the outcome is collected
        /// into Result.
        /// </summary>
        protected override bool RaiseEvents { get; } = false;

        internal RemoveResponseHandlerAsync(IBasketRemoveHelper basketRemoveHelper) : base(basketRemoveHelper)
        {
        }

        protected override void SetErrorResponse(Item item, RemoveItemErrorCode removeItemErrorCode)
        {
            Result = RemoveItemResponseData.CreateForError(BasketRemoveHelper.Basket, item, removeItemErrorCode);
        }

        /// <summary>
        /// Serves Handle(ItemBarcode, ...), where only a barcode is available to report.
        /// </summary>
        protected override void SetErrorResponse(ItemBarcode item, RemoveItemErrorCode removeItemErrorCode)
        {
            Result = RemoveItemResponseData.CreateForError(BasketRemoveHelper.Basket, item, removeItemErrorCode);
        }

        protected override void SetSuccessResponse(Item item, IEnumerable<Advertisement> advertisements)
        {
            Result = RemoveItemResponseData.CreateForSuccess(BasketRemoveHelper.Basket, advertisements, item);
        }
    }
}
