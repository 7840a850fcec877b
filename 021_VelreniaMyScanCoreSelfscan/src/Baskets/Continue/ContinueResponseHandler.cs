using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Continue
{
    internal abstract class ContinueResponseHandler
    {
        // use this method to handle when continue decides to throw an exception
        public abstract void HandleError(IBasket basket, BasketContinueData continueData);

        // use this method to handle when basket continues succesfully 
        public abstract void HandleSuccess(IBasket basket, BasketContinueData basketData, IEnumerable<Advertisement> advertisements);
    }
}
