using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Cancel
{
    internal abstract class CancelResponseHandler
    {
        // use this method to handle when basket cancel fails
        public abstract void HandleError();

        // use this method to handle when basket cancels succesfully 
        public abstract void HandleSuccess();
    }
}
