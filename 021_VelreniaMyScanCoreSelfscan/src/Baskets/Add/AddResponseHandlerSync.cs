/*
 * Delivers add-item outcomes as events raised through the basket add helper. It raises ItemAdded
 * on success, PackagingRequired when the item needs packaging, and AddItemFailed otherwise. The
 * static helpers create a new handler per response and return nothing, so callers see results only
 * through those events. RaiseEvents is true here.
 */
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Add
{
    internal class AddResponseHandlerSync : AddResponseHandler
    {
        protected override bool RaiseEvents { get; } = true;

        public AddResponseHandlerSync(IBasketAddHelper basketAddHelper, ItemBarcode barcode) : base(basketAddHelper, barcode)
        {
        }

        public static void Handle(IBasketAddHelper basketAddHelper, ItemBarcode barcode, BasketProcessorResponse response)
        {
            AddResponseHandlerSync responseHandler = new AddResponseHandlerSync(basketAddHelper, barcode);

            responseHandler.Handle(response);
        }

        public static void HandleUnknown(IBasketAddHelper basketAddHelper, ItemBarcode barcode, BasketProcessorResponse response)
        {
            AddResponseHandlerSync responseHandler = new AddResponseHandlerSync(basketAddHelper, barcode);

            responseHandler.HandleUnknown(response);
        }

        protected override void HandleError(AddItemErrorCode addItemErrorCode, IEnumerable<Advertisement> advertisements)
        {
            // Unlike the success event, the failure and packaging events carry the scanned
            // barcode; the advertisements are null except for ItemNotAllowed.
            AddItemFailedEventArgs eventArgs = new AddItemFailedEventArgs(BasketAddHelper.Basket, Barcode, addItemErrorCode, advertisements);

            BasketAddHelper.RaiseAddItemFailed(eventArgs);
        }

        protected override void HandlePackagingRequired(Item item, IEnumerable<Packaging> availablePackagings)
        {
            PackagingRequiredEventArgs eventArgs = new PackagingRequiredEventArgs(BasketAddHelper.Basket, Barcode, item, availablePackagings);

            BasketAddHelper.RaisePackagingRequired(eventArgs);
        }

        protected override void HandleSuccess(Item item, bool isAgeVerificationRequired, IEnumerable<Advertisement> advertisements)
        {
            // On success this event is raised before the base class updates the shopping list and
            // the unknown-items count.
            ItemAddedEventArgs eventArgs = new ItemAddedEventArgs(BasketAddHelper.Basket, item, isAgeVerificationRequired, advertisements);

            BasketAddHelper.RaiseItemAdded(eventArgs);
        }
    }
}
