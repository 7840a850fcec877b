/*
 * Delivers the finish outcome by raising the matching event on the basket finish helper, one event
 * for each response kind. Subscribers are therefore notified while Handle is still running.
 */
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    internal class FinishResponseHandlerSync : FinishResponseHandler
    {
        internal FinishResponseHandlerSync(IBasketFinishHelper basketFinishHelper) : base(basketFinishHelper)
        {
        }

        /// <summary>
        /// Both a server rejection and a failed ticket result arrive here, so FinishFailed
        /// subscribers need the error code to tell them apart.
        /// </summary>
        protected override void SetErrorResponse(BasketFinishErrorCode errorCode, IEnumerable<Advertisement> advertisements)
        {
            var eventArgs = new BasketFinishFailedEventArgs(BasketFinishHelper.Basket, errorCode, advertisements);
            BasketFinishHelper.RaiseFinishFailed(eventArgs);
        }

        protected override void SetRescanMessageResponse(string posRescanBarcode)
        {
            var eventArgs = new BasketRescanMessageEventArgs(BasketFinishHelper.Basket, posRescanBarcode);
            BasketFinishHelper.RaiseRescanMessage(eventArgs);
        }

        protected override void SetRescanRequiredResponse()
        {
            var eventArgs = new BasketRescanRequiredEventArgs(BasketFinishHelper.Basket);
            BasketFinishHelper.RaiseRescanRequired(eventArgs);
        }

        /// <summary>
        /// Runs after the shopping list has been deactivated and the basket has moved to
        /// StartFinished, so subscribers see the finished state.
        /// </summary>
        protected override void SetSuccessResponse(IEnumerable<Advertisement> advertisements, string posRescanBarcode, string receiptId)
        {
            var eventArgs = new BasketFinishedEventArgs(BasketFinishHelper.Basket, advertisements, posRescanBarcode, receiptId);
            BasketFinishHelper.RaiseFinished(eventArgs);
        }
    }
}
