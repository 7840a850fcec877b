/*
 * Lets continue logic raise the basket-continued or continue-failed events, and nothing else.
 */
using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Continue
{
    internal interface IBasketContinueHelper
    {
        void RaiseBasketContinued(BasketContinuedEventArgs eventArgs);

        void RaiseBasketContinueFailed(BasketContinueFailedEventArgs eventArgs);
    }
}
