/*
 * Services that the finish logic needs from its basket: the basket, its data and shopping list,
 * and a way to change basket state. It also supplies event advertisements and raises the finished,
 * rescan-required, rescan-message and finish-failed events.
 */
using System.Collections.Generic;
using DataClassifications.Session;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.ShoppingLists;
using Velrenia.MyScan.Core.Selfscan.Baskets.Continue;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    internal interface IBasketFinishHelper
    {
        IBasket Basket { get; }

        BasketData BasketData { get; }

        IShoppingList ShoppingList { get; }

        void ChangeBasketState(BasketState state);

        IEnumerable<Velrenia.MyScan.Core.MyPromo.Advertisement> GetEventAdvertisements(SelfScanEvents selfScanEvent);

        void RaiseFinished(BasketFinishedEventArgs eventArgs);

        void RaiseRescanRequired(BasketRescanRequiredEventArgs eventArgs);

        void RaiseRescanMessage(BasketRescanMessageEventArgs eventArgs);

        void RaiseFinishFailed(BasketFinishFailedEventArgs eventArgs);
    }
}
