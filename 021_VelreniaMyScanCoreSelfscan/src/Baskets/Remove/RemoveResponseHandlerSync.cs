/*
 * Delivers remove outcomes as events on the basket remove helper, and lets the shopping list
 * update raise its own events as well.
 */
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Remove
{
    internal class RemoveResponseHandlerSync : RemoveResponseHandler
    {
        /// <summary>
        /// True, so UpdateShoppingList is asked to raise events. These follow the ItemRemoved
        /// event, because Handle calls SetSuccessResponse first.
        /// </summary>
        protected override bool RaiseEvents { get; } = true;

        internal RemoveResponseHandlerSync(IBasketRemoveHelper basketRemoveHelper) : base(basketRemoveHelper)
        {
        }

        protected override void SetErrorResponse(Item item, RemoveItemErrorCode removeItemErrorCode)
        {
            // Both error overloads raise the same RemoveItemFailed event; they differ only in
            // whether an item or a barcode is carried.
            var eventArgs = new RemoveItemFailedEventArgs(BasketRemoveHelper.Basket, item, removeItemErrorCode);
            BasketRemoveHelper.RaiseRemoveItemFailed(eventArgs);
        }

        protected override void SetErrorResponse(ItemBarcode item, RemoveItemErrorCode removeItemErrorCode)
        {
            var eventArgs = new RemoveItemFailedEventArgs(BasketRemoveHelper.Basket, item, removeItemErrorCode);
            BasketRemoveHelper.RaiseRemoveItemFailed(eventArgs);
        }

        protected override void SetSuccessResponse(Item item, IEnumerable<Advertisement> advertisements)
        {
            var eventArgs = new ItemRemovedEventArgs(BasketRemoveHelper.Basket, item, advertisements);
            BasketRemoveHelper.RaiseItemRemoved(eventArgs);
        }
    }
}
