/*
 * Fetches promotional media from the business server and answers media queries for the MyPromo
 * screen. Initialization, sync or async, downloads either system or card-specific advertisements,
 * wraps them in a MediaXML provider and stores an AdditionalInformation built on it. Only after
 * that does it set the initialized flag. GetShowInMyPromoScreenMedia queries that store in the
 * current accepted language and converts the results with AdvertisementsUtils. Queries return
 * nothing until initialization succeeds, and each re-initialization first clears the flag, so a
 * failed one also leaves queries returning nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Selfscan.Extensions;
using Selfscan.Extensions.Providers;
using Selfscan.Extensions.Providers.Mappings;
using Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject;
using IInfoProvider = Selfscan.Extensions.IInfoProvider;

namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    public class AppEngineMediaProviderService : IAppEngineMediaProvider, IMediaProviderService
    {
        private readonly MediaProviderServiceSettings _mediaProviderServiceSettings;
        private readonly IBusinessServerRestClient _bussinessServerRestClient;
        /// <summary>
        /// Assigned only by AfterInitializeService and read only while _isServiceInitialized is
        /// true.
        /// </summary>
        private AdditionalInformation _additionalInformation;
        private readonly InfoType[] _infoTypes;
        private bool _isServiceInitialized;
        /// <summary>
        /// Starts as the settings' default language and is replaced by any non-blank language
        /// passed to initialization. It is the sole preferred language in queries.
        /// </summary>
        private string _acceptedLanguage;

        /// <summary>
        /// Both dependencies are required, and null throws ArgumentNullException. The info types
        /// are computed once here and reused for every query.
        /// </summary>
        public AppEngineMediaProviderService(IBusinessServerRestClient bussinessServerRestClient, MediaProviderServiceSettings mediaProviderServiceSettings)
        {
            _mediaProviderServiceSettings = mediaProviderServiceSettings ??
                                            throw new ArgumentNullException(nameof(mediaProviderServiceSettings));
            _bussinessServerRestClient = bussinessServerRestClient ??
                                           throw new ArgumentNullException(nameof(bussinessServerRestClient));
            _acceptedLanguage = mediaProviderServiceSettings.DefaultLanguage;
            _infoTypes = AdvertisementsUtils.CreateInfoTypesForMedia();
        }

        /// <summary>
        /// Returns an empty array when not initialized. With the default eventType 0 the query is
        /// sent with no identifiers. Any other value is mapped to a self-scan event and sent as a
        /// single Event identifier.
        /// </summary>
        public IEnumerable<Advertisement> GetShowInMyPromoScreenMedia(EventType eventType = 0)
        {

            if (_isServiceInitialized)
            {
                var preferedLangauges = new List<string> { _acceptedLanguage };
                var infoIdentifierList = new List<InfoIdentifier>();
                var identifiers = infoIdentifierList.ToArray();
                if (eventType != 0)
                {
                    identifiers = AdvertisementsUtils.CreateIdentifiersForEventMedia(
                        EventTypeMapper.Map(eventType));
                }
                var infoCollection = _additionalInformation.GetInformation(identifiers, preferedLangauges, _infoTypes);
                return AdvertisementsUtils.ConvertInfoCollection(infoCollection, _mediaProviderServiceSettings.MediaUriPath);
            }
            else
            {
                LogService.Instance.Info($"The Media Provider service is not intialized");
                return new Advertisement[] { };
            }

        }

        /// <summary>
        /// Failures from the server call or the MediaXML construction are logged and not rethrown.
        /// Callers only notice them because later queries return nothing.
        /// </summary>
        public void InitializeMediaProvider(string language, bool isSystemAdvertisement, string cardNumber = "", string storeId = "")
        {
            try
            {
                BeforeInitializeService(language);
                var mediaXmlProvider = CreateMediaXmlProvider(language, isSystemAdvertisement, cardNumber, storeId);
                AfterInitializeService(mediaXmlProvider);
            }
            catch (Exception exception)
            {
                LogService.Instance.Error("The Media Provider could not be initialized", exception);
            }

        }

        /// <summary>
        /// Same steps as InitializeMediaProvider, with awaited server calls. Because of
        /// ConfigureAwait(false), the rest of the method, including setting the flag, may run off
        /// the caller's context.
        /// </summary>
        public async Task InitializeMediaProviderAsync(string language, bool isSystemAdvertisement, string cardNumber = "", string storeId = "")
        {
            try
            {
                BeforeInitializeService(language);
                var mediaXmlProvider = await CreateMediaXmlProviderAsync(language, isSystemAdvertisement, cardNumber, storeId).ConfigureAwait(false);
                AfterInitializeService(mediaXmlProvider);
            }
            catch (Exception exception)
            {
                LogService.Instance.Error("The Media Provider could not be initialized", exception);
            }
        }

        /// <summary>
        /// The flag is set last, after the store is replaced, so it is true only once a provider
        /// has been built.
        /// </summary>
        private void AfterInitializeService(MediaXML mediaXMl)
        {
            IInfoProvider[] infoProviders = { mediaXMl };
            _additionalInformation = new AdditionalInformation(infoProviders);
            _isServiceInitialized = true;
        }

        private void BeforeInitializeService(string language)
        {
            // Cleared before the download so that, if the download throws, the service stays
            // uninitialized instead of serving the previous content.
            _isServiceInitialized = false;
            // A null or blank language keeps the previous accepted language. The server request
            // still receives the language argument unchanged.
            if (!string.IsNullOrWhiteSpace(language))
            {
                _acceptedLanguage = language;
            }
        }

        private MediaXML CreateMediaXmlProvider(string language, bool isSystem, string cardNumber = "", string storeId = "")
        {
            AdvertisementMapping advertisementMapping;
            // isSystem picks the store-wide request, which does not take cardNumber, or the
            // per-card request.
            if (isSystem)
            {
                advertisementMapping = _bussinessServerRestClient.GetSystemAdvertisements(language, storeId);
            }
            else
            {
                advertisementMapping = _bussinessServerRestClient.GetDynamicAdvertisements(cardNumber, language, storeId);
            }
            return GetMediaXml(isSystem, advertisementMapping);
        }

        private async Task<MediaXML> CreateMediaXmlProviderAsync(string language, bool isSystem, string cardNumber = "", string storeId = "")
        {
            AdvertisementMapping advertisementMapping;
            if (isSystem)
            {
                advertisementMapping = await _bussinessServerRestClient.GetSystemAdvertisementsAsync(language, storeId).ConfigureAwait(false);
            }
            else
            {
                advertisementMapping = await _bussinessServerRestClient.GetDynamicAdvertisementsAsync(cardNumber, language, storeId).ConfigureAwait(false);
            }
            return GetMediaXml(isSystem, advertisementMapping);
        }

        private MediaXML GetMediaXml(bool isSystem, AdvertisementMapping advertisementMapping)
        {
            // Copies only the promotion list that matches isSystem. A null mapping or a null list
            // leaves this object without added promotions, so the provider is built from an empty
            // promotion list.
            var mediaXMLObject = new MediaXMLObject();
            if (isSystem)
            {
                if (advertisementMapping?.SystemPromotions?.promotions != null)
                {
                    mediaXMLObject.promotions.AddRange(advertisementMapping.SystemPromotions.promotions);
                }
            }
            else
            {
                if (advertisementMapping?.DynamicPromotions?.promotions != null)
                {
                    mediaXMLObject.promotions.AddRange(advertisementMapping.DynamicPromotions.promotions);
                }
            }
            var mediaXml = new MediaXML("", true, false);
            mediaXml.ExtractPromoCollection(mediaXMLObject);
            return mediaXml;
        }
    }
}
