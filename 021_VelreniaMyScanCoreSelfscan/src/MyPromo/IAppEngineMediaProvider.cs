using System.Collections.Generic;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    /// <summary>
    /// Defines the MediaProvider for the AppEngine
    /// </summary>
    public interface IAppEngineMediaProvider : IMediaProviderService
    {
        /// <summary>
        ///     Gets media for AppEngine to show on the promo screen
        /// </summary>
        /// <param name="eventType">The event</param>
        /// <returns>AppEngine media</returns>
        IEnumerable<Advertisement> GetShowInMyPromoScreenMedia(EventType eventType = EventType.All);
    }
}
