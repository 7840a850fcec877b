using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Continue
{
    internal class ContinueResponseHandlerAsync : ContinueResponseHandler
    {
        //property to hold the response, the response will be sent to basket for raise event continued or failed
        public BasketContinueResponseData ResponseData { get; private set; }

        public override void HandleError(IBasket basket, BasketContinueData basketData)
        {
            ResponseData = BasketContinueResponseData.CreateForFailure(basket, basketData);
        }

        public override void HandleSuccess(IBasket basket, BasketContinueData basketData, IEnumerable<Advertisement> advertisements)
        {
            ResponseData = BasketContinueResponseData.CreateForSuccess(basket, basketData, advertisements);
        }
    }
}
