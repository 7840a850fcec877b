/*
 * Applies the result of removing a basket item. On success it refreshes the age requirements,
 * reports success, counts the removed quantity and updates the shopping list. On failure it maps
 * the ticket result to a remove error code. Subclasses choose how responses are delivered and,
 * through RaiseEvents, whether the shopping list update raises events.
 */
using DataClassifications.Session;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Remove
{
    internal abstract class RemoveResponseHandler
    {
        protected IBasketRemoveHelper BasketRemoveHelper { get; }

        protected abstract bool RaiseEvents { get; }

        public RemoveResponseHandler(IBasketRemoveHelper basketRemoveHelper)
        {
            BasketRemoveHelper = basketRemoveHelper;
        }

        /// <summary>
        /// The item's quantity and barcode drive the counter and the shopping list, while
        /// responseItem is what gets reported; for a view item, that is its main item.
        /// </summary>
        internal void Handle<TItem>(TItem item, Item responseItem, BasketProcessorResponse response) where TItem : AbstractItem
        {
            if (response.TicketResult == Velrenia.Selfscan.TicketResult.Success)
            {
                // Age requirements are recomputed from the ticket's current items before the
                // success response is built.
                BasketRemoveHelper.UpdateAgeRequired(BasketRemoveHelper.BasketData.Ticket.Items);
                SetSuccessResponse(responseItem, BasketRemoveHelper.GetEventAdvertisements(SelfScanEvents.ItemRemoved));

                // Example: removing an item of quantity 2 when RemovedItemsCount is 5 leaves it at
                // 7.
                BasketRemoveHelper.BasketData.RemovedItemsCount += item.Quantity;
                BasketRemoveHelper.UpdateShoppingList(false, item, RaiseEvents);
            }
            else
            {
                var errorCode = RemoveItemErrorCodeMapper.Map(response.TicketResult);
                SetErrorResponse(responseItem, errorCode);
            }
        }

        internal void Handle(Item item, BasketProcessorResponse response)
        {
            Handle(item, item, response);
        }

        internal void Handle(ViewItem viewItem, BasketProcessorResponse response)
        {
            Handle(viewItem, viewItem.MainItem, response);
        }

        internal void Handle(ItemBarcode barcode, RemoveItemErrorCode removeItemErrorCode)
        {
            SetErrorResponse(barcode, removeItemErrorCode);
        }
        
        internal void Handle(Item item, RemoveItemErrorCode removeItemErrorCode)
        {
            SetErrorResponse(item, removeItemErrorCode);
        }

        protected abstract void SetErrorResponse(Velrenia.MyScan.Core.Baskets.Data.Item item, RemoveItemErrorCode removeItemErrorCode);

        protected abstract void SetErrorResponse(ItemBarcode item, RemoveItemErrorCode removeItemErrorCode);

        protected abstract void SetSuccessResponse(Item item, IEnumerable<Advertisement> advertisements);
    }
}
