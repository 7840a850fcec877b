/*
 * Collects the finish outcome as a BasketFinishResponseData value instead of raising events, for
 * callers that read it after Handle returns.
 */
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    internal class FinishResponseHandlerAsync : FinishResponseHandler
    {
        internal FinishResponseHandlerAsync(IBasketFinishHelper basketFinishHelper) : base(basketFinishHelper)
        {
        }

        /// <summary>
        /// Null until a Handle overload runs. Each response kind overwrites it with a value built
        /// from the helper's current basket.
        /// </summary>
        internal BasketFinishResponseData Result { get; private set; }

        protected override void SetErrorResponse(BasketFinishErrorCode errorCode, IEnumerable<Advertisement> advertisements)
        {
            Result = BasketFinishResponseData.CreateForError(BasketFinishHelper.Basket, errorCode, advertisements);
        }

        protected override void SetRescanMessageResponse(string posRescanBarcode)
        {
            Result = BasketFinishResponseData.CreateForRescanMessage(BasketFinishHelper.Basket, posRescanBarcode);
        }

        protected override void SetRescanRequiredResponse()
        {
            Result = BasketFinishResponseData.CreateForRescanRequired(BasketFinishHelper.Basket);
        }

        protected override void SetSuccessResponse(IEnumerable<Advertisement> advertisements, string posRescanBarcode, string receiptId)
        {
            // TransferredTicketId arrives here through posRescanBarcode and is passed on
            // unchanged.
            Result = BasketFinishResponseData.CreateForSuccess(BasketFinishHelper.Basket, posRescanBarcode, receiptId, advertisements);
        }
    }
}
