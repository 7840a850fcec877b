/*
 * Services that an add operation needs from its basket: the basket and its data, event
 * advertisements and price checks. It also raises the added, failed and packaging-required events
 * and updates age checks, the shopping list and the unknown-items count.
 */
using System.Collections.Generic;
using DataClassifications.Session;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Add
{
    internal interface IBasketAddHelper
    {
        IBasket Basket { get; }

        BasketData BasketData { get; }
        IEnumerable<Velrenia.MyScan.Core.MyPromo.Advertisement> GetEventAdvertisements(SelfScanEvents selfscanEvent);

        Item PriceCheck(ItemBarcode barcode);

        void RaiseAddItemFailed(AddItemFailedEventArgs eventArgs);

        void RaiseItemAdded(ItemAddedEventArgs eventArgs);

        void RaisePackagingRequired(PackagingRequiredEventArgs eventArgs);

        /// <summary>
        /// Returns its results through out parameters: whether age verification is required, and
        /// the age requirement as a byte.
        /// </summary>
        void UpdateAgeVerificationData(Velrenia.Selfscan.ScanEntry scanEntry, out bool isAgeVerificationRequired, out byte ageRequirementForAddedItems);

        void UpdateShoppingList(bool isAdd, AbstractItem item, bool raiseEvent);

        void UpdateUnknownItemsCount(Item item, bool isUnknownItem);
    }
}
