using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Cancel
{
    internal class CancelResponseHandlerAsync : CancelResponseHandler
    {
        //property to hold the response, the response will be sent to basket for raise event canceled or failed
        public CancelResponseData ResponseData { get; private set; }

        public override void HandleError()
        {
            ResponseData = CancelResponseData.CreateForError();
        }

        public override void HandleSuccess()
        {
            ResponseData = CancelResponseData.CreateForSuccess();
        }
    }
}
