using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Shared.Services
{
    public interface IResumeTripService
    {   //As the timing of sequence is significant in Resume trip scenario hence
        void CacheResumeBasketData(BasketStartData basketStartData);//Shall write synchronous in order to cache Basket Information
        
        void CacheStoreData(string storeId, string serverUri);
        void ClearResumeTripData();
    }
}
