/*
 * Gives cancel logic the basket and a way to raise canceled or cancel-failed events.
 */
using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Cancel
{
    internal interface IBasketCancelHelper
    {
        IBasket Basket { get; }

        void RaiseBasketCanceled(BasketCanceledEventArgs eventArgs);

        void RaiseBasketCancelFailed(BasketCancelFailedEventArgs eventArgs);
    }
}
