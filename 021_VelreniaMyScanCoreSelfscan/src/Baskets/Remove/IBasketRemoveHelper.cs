/*
 * Services that removal logic needs from its basket: the basket and its data, and recomputing the
 * age requirement from a set of items. It also supplies event advertisements, updates the shopping
 * list and raises the removed or remove-failed events.
 */
using System.Collections.Generic;
using DataClassifications.Session;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Remove
{
    internal interface IBasketRemoveHelper
    {
        IBasket Basket { get; }
        BasketData BasketData { get; }

        void UpdateAgeRequired(IEnumerable<Velrenia.Selfscan.Item> items);
        IEnumerable<Velrenia.MyScan.Core.MyPromo.Advertisement> GetEventAdvertisements(SelfScanEvents selfscanEvent);

        /// <summary>
        /// Same signature as on IBasketAddHelper; isAdd selects the direction of the update.
        /// </summary>
        void UpdateShoppingList(bool isAdd, AbstractItem item, bool raiseEvent);

        void RaiseItemRemoved(ItemRemovedEventArgs eventArgs);

        void RaiseRemoveItemFailed(RemoveItemFailedEventArgs eventArgs);
    }
}
