/*
 * Reports a continue outcome right away by wrapping the basket and its continue data into event
 * arguments and raising them through the helper; on success the advertisements are wrapped too.
 * The handler keeps no result.
 */
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using System;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Continue
{
    internal class ContinueResponseHandlerSync : ContinueResponseHandler
    { 
        private readonly IBasketContinueHelper _basketContinueHelper;

        public ContinueResponseHandlerSync(IBasketContinueHelper basketContinueHelper)
        {
            // The helper is required, so a null one fails at construction rather than on the first
            // outcome.
            _basketContinueHelper = basketContinueHelper ?? throw new ArgumentNullException(nameof(basketContinueHelper));
        }

        public override void HandleError(IBasket basket, BasketContinueData continueData)
        {
            // Failure arguments carry only the basket and continue data; only the success path
            // passes advertisements on.
            var eventArgs = new BasketContinueFailedEventArgs(basket, continueData);
            _basketContinueHelper.RaiseBasketContinueFailed(eventArgs);
        }

        public override void HandleSuccess(IBasket basket, BasketContinueData basketData, IEnumerable<Advertisement> advertisements)
        {
            var eventArgs = new BasketContinuedEventArgs(basket, basketData, advertisements);
            _basketContinueHelper.RaiseBasketContinued(eventArgs);
        }
    }
}
