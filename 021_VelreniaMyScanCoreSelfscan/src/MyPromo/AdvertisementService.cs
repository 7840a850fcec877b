/*
 * Fetches advertisements for the MyPromo screen through one injected media provider. Every method
 * first initializes that provider with the language, a boolean flag, a card number and a store id,
 * and then reads the media it returns. The card-based methods pass false with the caller's card
 * and store. The system methods pass true with an empty card number and filter the read by event
 * type. Because the provider instance is shared, initialize and read always run as a pair, in that
 * order.
 */
using Velrenia.MyScan.Core.MyPromo;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    public class AdvertisementService : IAdvertisementService
    {
        private readonly IAppEngineMediaProvider _mediaProviderService;

        public AdvertisementService(IAppEngineMediaProvider mediaProviderService)
        {
            // A null provider fails here, at construction, rather than at the first call.
            _mediaProviderService = mediaProviderService ?? throw new ArgumentNullException(nameof(mediaProviderService));
        }
        public IEnumerable<Advertisement> Get(string cardNumber, string storeId, string language)
        {
            _mediaProviderService.InitializeMediaProvider(language, false, cardNumber, storeId);
            return _mediaProviderService.GetShowInMyPromoScreenMedia();
        }

        public async Task<IEnumerable<Advertisement>> GetAsync(string cardNumber, string storeId, string language)
        {
            // ConfigureAwait(false) means the read after the await does not need the caller's
            // synchronization context.
            await _mediaProviderService.InitializeMediaProviderAsync(language, false, cardNumber, storeId).ConfigureAwait(false);
            return _mediaProviderService.GetShowInMyPromoScreenMedia();
        }

        /// <summary>
        /// The defaults let callers ask for every event type across no specific store, passing only
        /// the language.
        /// </summary>
        public IEnumerable<Advertisement> GetSystem(string language, EventType eventType = EventType.All, string storeId = "")
        {
            _mediaProviderService.InitializeMediaProvider(language, true, string.Empty, storeId);
            return _mediaProviderService.GetShowInMyPromoScreenMedia(eventType);
        }

        public async Task<IEnumerable<Advertisement>> GetSystemAsync(string language, EventType eventType = EventType.All, string storeId = "")
        {
            await _mediaProviderService.InitializeMediaProviderAsync(language, true, string.Empty, storeId).ConfigureAwait(false);
            return _mediaProviderService.GetShowInMyPromoScreenMedia(eventType);
        }
    }
}
