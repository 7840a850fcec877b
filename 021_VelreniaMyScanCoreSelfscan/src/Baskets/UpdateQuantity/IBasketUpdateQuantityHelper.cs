/*
 * Gives quantity-update logic the basket and a way to raise the updated or update-failed events.
 */
using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.UpdateQuantity
{
    internal interface IBasketUpdateQuantityHelper
    {
        IBasket Basket { get; }

        void RaiseQuantityUpdated(QuantityUpdatedEventArgs eventArgs);

        void RaiseUpdateQuantityFailed(UpdateQuantityFailedEventArgs eventArgs);
    }
}
