/*
 * Reports a cancel outcome right away by raising the helper's cancel-failed or canceled event,
 * each built around the helper's current basket; the handler stores no result.
 */
using Velrenia.MyScan.Core.Baskets;
using System;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Cancel
{
    internal class CancelResponseHandlerSync : CancelResponseHandler
    {
        private IBasketCancelHelper _basketCancelHelper;

        public CancelResponseHandlerSync(IBasketCancelHelper basketCancelHelper)
        {
            _basketCancelHelper = basketCancelHelper ?? throw new ArgumentNullException(nameof(basketCancelHelper));
        }

        public override void HandleError()
        {
            // The basket is read from the helper on each call, not captured when the handler is
            // constructed.
            var eventArgs = new BasketCancelFailedEventArgs(_basketCancelHelper.Basket);
            _basketCancelHelper.RaiseBasketCancelFailed(eventArgs);
        }

        public override void HandleSuccess()
        {
            var eventArgs = new BasketCanceledEventArgs(_basketCancelHelper.Basket);
            _basketCancelHelper.RaiseBasketCanceled(eventArgs);
        }
    }
}
