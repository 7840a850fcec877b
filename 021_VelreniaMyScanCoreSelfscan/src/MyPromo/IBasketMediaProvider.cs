using System.Collections.Generic;
using DataClassifications.Session;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    /// <summary>
    /// Defines the basket MediaProvider
    /// </summary>
    public interface IBasketMediaProvider : IMediaProviderService
    {
        /// <summary>
        /// This method provides a list of Item media advertisements
        /// </summary>
        /// <param name="item">This represents the Item object</param>
        /// <returns>Returns a list of the item's advertisements</returns>
        IEnumerable<Advertisement> GetItemMedia(Velrenia.Selfscan.Item item);

        /// <summary>
        /// This method provides the latest media advertisements for an Item relevant to the current basket context
        /// </summary>
        /// <param name="item">This represents the Item object</param>
        /// <returns>Returns a list of the item's advertisements</returns>
        IEnumerable<Advertisement> GetItemContextMedia(Velrenia.Selfscan.Item item);

        /// <summary>
        /// This method provides the latest media advertisements for a SelfScanEvent
        /// </summary>
        /// <param name="selfscanEvent">This represents the SelfScanEvents object</param>
        /// <returns>Returns a list of the item's advertisements</returns>
        IEnumerable<Advertisement> GetEventMedia(SelfScanEvents selfscanEvent);
    }
}
