/*
 * Turns the server's end-of-ticket reply into a basket state change and exactly one response, and
 * leaves subclasses to decide how that response is delivered. When the ticket result is Success
 * and a POS result is present, it checks for a rescan message first, then a required rescan, then
 * a rejection, then success. Any other reply restores the previous basket state and maps the
 * ticket result to an error code.
 */
using DataClassifications.Session;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.Selfscan;
using System.Collections.Generic;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    internal abstract class FinishResponseHandler
    {
        protected IBasketFinishHelper BasketFinishHelper { get; }

        internal FinishResponseHandler(IBasketFinishHelper basketFinishHelper)
        {
            BasketFinishHelper = basketFinishHelper;
        }

        internal void Handle(BasketState oldBasketState, EndOfTicketResultDTO response, TicketResult ticketResult)
        {
            // A Success result that has no POS result falls to the error branch, as does every
            // other ticket result.
            if (ticketResult == TicketResult.Success && response.PosTicketResult != null)
            {
                if (response.PosTicketResult.RescanMessage)
                {
                    // The basket moves to StartFinished before its shopping list is deactivated.
                    // Both rescan outcomes end the trip the same way a success does, except that
                    // no receipt id is stored.
                    BasketFinishHelper.ChangeBasketState(BasketState.StartFinished);
                    BasketFinishHelper.ShoppingList.Deactivate();
                    SetRescanMessageResponse(response.PosTicketResult.PosRescanBarcode);
                }
                else if (response.PosTicketResult.RescanRequired)
                {
                    BasketFinishHelper.ChangeBasketState(BasketState.StartFinished);
                    BasketFinishHelper.ShoppingList.Deactivate();
                    SetRescanRequiredResponse();
                }
                else if (!response.PosTicketResult.Result)
                {
                    // A rejection returns the basket to its prior state and leaves the shopping
                    // list active.
                    BasketFinishHelper.ChangeBasketState(oldBasketState);
                    SetErrorResponse(BasketFinishErrorCode.BasketFinishRejected, BasketFinishHelper.GetEventAdvertisements(SelfScanEvents.BasketFinishFailed));
                }
                else
                {
                    // The receipt id is stored on the basket data before the state change and the
                    // success response.
                    BasketFinishHelper.BasketData.ReceiptId = response.PosTicketResult.ReceiptId;
                    BasketFinishHelper.ChangeBasketState(BasketState.StartFinished);
                    BasketFinishHelper.ShoppingList.Deactivate();
                    // TransferredTicketId is passed in the parameter named posRescanBarcode.
                    SetSuccessResponse(BasketFinishHelper.GetEventAdvertisements(SelfScanEvents.BasketFinished), response.PosTicketResult.TransferredTicketId, response.PosTicketResult.ReceiptId);
                }
            }
            else
            {
                BasketFinishHelper.ChangeBasketState(oldBasketState);
                var errorCode = BasketFinishErrorCodeMapper.Map(ticketResult);
                SetErrorResponse(errorCode, BasketFinishHelper.GetEventAdvertisements(SelfScanEvents.BasketFinishFailed));
            }
        }

        internal void Handle(BasketFinishErrorCode errorCode, IEnumerable<Advertisement> advertisements)
        {
            SetErrorResponse(errorCode, advertisements);
        }

        protected abstract void SetErrorResponse(BasketFinishErrorCode errorCode, IEnumerable<Advertisement> advertisements);

        protected abstract void SetRescanMessageResponse(string posRescanBarcode);

        protected abstract void SetRescanRequiredResponse();

        protected abstract void SetSuccessResponse(IEnumerable<Advertisement> advertisements, string posRescanBarcode, string receiptId);
    }
}
