/*
 * Interprets a basket processor's reply to an add-item request. Handle and HandleUnknown share one
 * routine that branches on the ticket result. On success it builds the added item and updates
 * basket state. When packaging is required it price-checks the barcode, and any other result is
 * mapped to an error code. Subclasses choose how each outcome is delivered by overriding
 * RaiseEvents and the three Handle methods.
 */
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.Selfscan.Baskets.Data;
using System;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Add
{
    internal abstract class AddResponseHandler
    {
        public AddResponseHandler(IBasketAddHelper basketAddHelper, ItemBarcode barcode)
        {
            BasketAddHelper = basketAddHelper ?? throw new ArgumentNullException(nameof(basketAddHelper));
            Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));
        }

        /// <summary>
        /// Passed as the last argument of UpdateShoppingList in the success path.
        /// </summary>
        protected abstract bool RaiseEvents { get; }

        protected abstract void HandleError(AddItemErrorCode addItemErrorCode, IEnumerable<Advertisement> advertisements);
        protected abstract void HandlePackagingRequired(Item item, IEnumerable<Packaging> availablePackagings);
        protected abstract void HandleSuccess(Item item, bool isAgeVerificationRequired, IEnumerable<Advertisement> advertisements);

        protected ItemBarcode Barcode { get; }
        protected IBasketAddHelper BasketAddHelper { get; }

        public void Handle(BasketProcessorResponse response)
        {
            Handle(response, false);
        }

        public void HandleUnknown(BasketProcessorResponse response)
        {
            Handle(response, true);
        }

        /// <summary>
        /// Each call runs exactly one of HandleSuccess, HandlePackagingRequired or HandleError;
        /// isUnknownItem only affects the unknown-items count, and only on success.
        /// </summary>
        private void Handle(BasketProcessorResponse response, bool isUnknownItem)
        {
            if (response.TicketResult == Velrenia.Selfscan.TicketResult.Success) // Check for no error
            {
                // Must run before the item is built, because it supplies minimumAge, which
                // GetAddedItemFromTicket takes, and the age-verification flag passed to
                // HandleSuccess.
                BasketAddHelper.UpdateAgeVerificationData(ItemMapper.GetAddedItemScanEntryFromTicket(Barcode, BasketAddHelper.BasketData.Ticket, response.AdditionalItemInfo), out bool ageVerificationIsRequired, out byte minimumAge);

                Item addedItem = ItemMapper.GetAddedItemFromTicket(Barcode, BasketAddHelper.BasketData.Ticket, response.AdditionalItemInfo, minimumAge);

                IEnumerable<Advertisement> advertisements = BasketAddHelper.GetEventAdvertisements(DataClassifications.Session.SelfScanEvents.ItemScan);

                // The outcome is delivered before the shopping list and the unknown-items count
                // are updated.
                HandleSuccess(addedItem, ageVerificationIsRequired, advertisements);

                BasketAddHelper.UpdateShoppingList(true, addedItem, RaiseEvents);
                BasketAddHelper.UpdateUnknownItemsCount(addedItem, isUnknownItem);
            }
            else if (response.TicketResult == Velrenia.Selfscan.TicketResult.PackagingRequired)
            {
                // No basket state is updated in this branch; the item comes from a price check of
                // the barcode.
                Item addedItem = BasketAddHelper.PriceCheck(Barcode);

                HandlePackagingRequired(addedItem, response.AvailablePackagings);
            }
            else
            {
                AddItemErrorCode addItemErrorCode = AddItemErrorCodeMapper.Map(response.TicketResult);
                // Advertisements are fetched only for ItemNotAllowed; every other error passes
                // null, so HandleError must accept a null sequence.
                IEnumerable<Advertisement> advertisements = addItemErrorCode == AddItemErrorCode.ItemNotAllowed ? BasketAddHelper.GetEventAdvertisements(DataClassifications.Session.SelfScanEvents.InvalidItem) : null;

                HandleError(addItemErrorCode, advertisements);
            }
        }
    }
}
