/*
 * Supplies advertisements for scanned items and self-scan events from a promotion set loaded from
 * the business server. Initialization, whether sync or async, first marks the service
 * uninitialized and sets the language. It then fetches dynamic advertisements, builds a MediaXML
 * provider from their promotions and wraps it in the AdditionalInformation that lookups query. The
 * _isServiceInitialized flag and _additionalInformation are shared state, and both are set only at
 * the end of a successful load. Lookups made before that, or after a failed load, return an empty
 * list or null. Loading failures are logged and never rethrown.
 */
namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using global::Selfscan.Extensions;
    using global::Selfscan.Extensions.Providers;
    using global::Selfscan.Extensions.Providers.Mappings;
    using global::Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject;
    using MyScan.Core.Logging;
    using Velrenia.Selfscan;
    using MyScan.Core.MyPromo;
    using MyScan.Core.Selfscan.BusinessServer;
    using DataClassifications.Session;
    using AdditionalInformation = global::Selfscan.Extensions.AdditionalInformation;

    public class BasketMediaProviderService : IBasketMediaProvider, IMediaProviderService
    {
        private readonly MediaProviderServiceSettings _mediaProviderServiceSettings;
        private readonly IBusinessServerRestClient _bussinessServerRestClient;
        /// <summary>
        /// Query source for lookups; null until the first successful load, and replaced but not
        /// cleared by later loads.
        /// </summary>
        private AdditionalInformation _additionalInformation;

        /// <summary>
        /// Info types passed to every query, built once in the constructor.
        /// </summary>
        private readonly InfoType[] _infoTypes;

        /// <summary>
        /// False until AfterInitializeService runs. It is cleared at the start of each new
        /// initialization, so a failed reload leaves the lookups that check it disabled.
        /// </summary>
        private bool _isServiceInitialized;

        /// <summary>
        /// Single preferred language for all queries. It starts as the settings default and changes
        /// only when initialization is given a non-blank language.
        /// </summary>
        private string _acceptedLanguage;

        public BasketMediaProviderService(IBusinessServerRestClient bussinessServerRestClient, MediaProviderServiceSettings mediaProviderServiceSettings)
        {
            _mediaProviderServiceSettings = mediaProviderServiceSettings ?? throw new ArgumentNullException(nameof(mediaProviderServiceSettings));
            _bussinessServerRestClient = bussinessServerRestClient ?? throw new ArgumentNullException(nameof(bussinessServerRestClient));
            _acceptedLanguage = mediaProviderServiceSettings.DefaultLanguage;
            _infoTypes = AdvertisementsUtils.CreateInfoTypesForMedia();
        }

        /// <summary>
        /// Looks up advertisements by identifiers derived from the item, with TotalSystemPromotion
        /// entries removed by GetInformation. When the service is not initialized it logs and
        /// returns an empty list.
        /// </summary>
        public IEnumerable<Advertisement> GetItemMedia(Item item)
        {
            var advertisements = new List<Advertisement>();

            if (_isServiceInitialized)
            {
                var infoIdentifiers = new List<InfoIdentifier>(AdvertisementsUtils.GetIdentifiers(item)).ToArray();
                advertisements = GetInformation(infoIdentifiers, _infoTypes).ToList();  
            }
            else
            {
                LogService.Instance.Info(
                    $"For item with barcode {item?.ScanEntry?.Barcode}: The advertisements could not be retrieved because the Media Provider is not initialized");
            }

            return advertisements;
        }

        /// <summary>
        /// Queries with an empty identifier array, keeps only the advertisements whose Department
        /// equals the item's, and copies each one as a Context advertisement. Unlike GetItemMedia,
        /// it also checks _additionalInformation and keeps TotalSystemPromotion entries.
        /// </summary>
        public IEnumerable<Advertisement> GetItemContextMedia(Item item)
        {
            var advertisements = new List<Advertisement>();

            if (_isServiceInitialized && _additionalInformation != null)
            {
                var preferedLanguages = new List<string>
                {
                    _acceptedLanguage
                };

                var info = _additionalInformation.GetInformation(new InfoIdentifier[] { },preferedLanguages, _infoTypes);
                var getInformation = AdvertisementsUtils.ConvertInfoCollection(info, _mediaProviderServiceSettings.MediaUriPath);
                foreach (var adv in getInformation)
                {
                    // Example: if three advertisements convert and two share the item's
                    // Department, the result holds those two, each rebuilt with type Context.
                    if (adv.Department == item.Department)
                    {
                        var newAdv = AdvertisementsUtils.CreateAdvertisementWithType(adv, AdvertisementType.Context);
                        advertisements.Add(newAdv);
                    }
                }

                LogService.Instance.Info($"For item with barcode {item?.ScanEntry?.Barcode} there are {advertisements.Count} context advertisements.");
            }
            else
            {
                LogService.Instance.Info($"For item with barcode {item?.ScanEntry?.Barcode}: The advertisements could not be retrieved because the Media Provider is not initialized");
            }
            
            return advertisements;
        }

        /// <summary>
        /// Unlike the item lookups, this returns null rather than an empty list when the service is
        /// not initialized, so callers must check for null. It also keeps TotalSystemPromotion
        /// entries.
        /// </summary>
        public IEnumerable<Advertisement> GetEventMedia(SelfScanEvents selfscanEvent)
        {
            if (_isServiceInitialized)
            {
                var languages = new List<string> {_acceptedLanguage};

                var infoIdentifiers = AdvertisementsUtils.CreateIdentifiersForEventMedia(selfscanEvent);
                var info = _additionalInformation.GetInformation(infoIdentifiers, languages, _infoTypes);

                return AdvertisementsUtils.ConvertInfoCollection(info, _mediaProviderServiceSettings.MediaUriPath);
            }
            else
            {
                LogService.Instance.Info($"For event {selfscanEvent}: The advertisements could not be retrieved because the Media Provider is not initialized");
                return null;
            }
            
        }

        /// <summary>
        /// Runs the same steps as InitializeMediaProvider but awaits the async REST call, and
        /// ConfigureAwait(false) lets the rest run on a pool thread. Exceptions are logged and
        /// swallowed, so the task completes normally while the flag stays false.
        /// </summary>
        public async Task InitializeMediaProviderAsync(string language, bool isSystemAdvertisement, string cardNumber = "", string storeId = "")
        {
            try
            {
                // Runs before the fetch, so lookups made during loading treat the service as
                // uninitialized.
                BeforeInitializeService(language);
                var mediaXMl = await CreateMediaXmlProviderAsync(cardNumber, language, storeId).ConfigureAwait(false);
                AfterInitializeService(mediaXMl);

            }
            catch (Exception ex)
            {
                LogService.Instance.Error("The Media Provider could not be initialized", ex);
            }
        }

        /// <summary>
        /// Assigns the new query source and then sets the flag; this runs only when the MediaXML
        /// was built without throwing.
        /// </summary>
        private void AfterInitializeService(MediaXML mediaXML)
        {
            var infoProvider = new List<IInfoProvider>
            {
                mediaXML
            };

            _additionalInformation = new AdditionalInformation(infoProvider.ToArray());
            _isServiceInitialized = true;
        }

        /// <summary>
        /// Blocks on GetDynamicAdvertisements. On any exception it logs and returns, which leaves
        /// the service uninitialized.
        /// </summary>
        public void InitializeMediaProvider(string language, bool isSystemAdvertisement = false, string cardNumber = "", string storeId = "")
        {
            try
            {
                BeforeInitializeService(language);
                var mediaXMl = CreateMediaXmlProvider(cardNumber, language, storeId);
                AfterInitializeService(mediaXMl);

            }
            catch (Exception ex)
            {
                LogService.Instance.Error("The Media Provider could not be initialized", ex);
            }
        }

        /// <summary>
        /// A null, empty or whitespace language keeps the current accepted language, which may come
        /// from an earlier call rather than the settings default.
        /// </summary>
        private void BeforeInitializeService(string language)
        {
            _isServiceInitialized = false;

            if (!string.IsNullOrWhiteSpace(language))
            {
                _acceptedLanguage = language;
            }
        }

        private MediaXML CreateMediaXmlProvider(string cardNumber, string language, string storeId)
        {
            LogService.Instance.Debug("BasketMediaProviderService - CreateMediaXmlProvider Start retrieving GetDynamicAdvertisements.");
            var advertisementMapping = _bussinessServerRestClient.GetDynamicAdvertisements(cardNumber, language, storeId);
            LogService.Instance.Debug("BasketMediaProviderService - CreateMediaXmlProvider Retrieved GetDynamicAdvertisements.");
            return GetMediaXml(advertisementMapping);
        }

        private async Task<MediaXML> CreateMediaXmlProviderAsync(string cardNumber, string language, string storeId)
        {
            LogService.Instance.Debug("BasketMediaProviderService - CreateMediaXmlProvider Start retrieving GetDynamicAdvertisements.");
            var advertisementMapping = await _bussinessServerRestClient.GetDynamicAdvertisementsAsync(cardNumber, language, storeId).ConfigureAwait(false);
            LogService.Instance.Debug("BasketMediaProviderService - CreateMediaXmlProvider Retrieved GetDynamicAdvertisements.");
            return GetMediaXml(advertisementMapping);
        }

        /// <summary>
        /// A null mapping, null DynamicPromotions or a null promotions list still yields a MediaXML
        /// built from an empty MediaXMLObject, so initialization succeeds with no advertisements.
        /// </summary>
        private MediaXML GetMediaXml(AdvertisementMapping advertisementMapping)
        {
            var advertisements = new MediaXMLObject();
            var dynamicPromotions = advertisementMapping?.DynamicPromotions;
            if (dynamicPromotions?.promotions != null)
            {
                advertisements.promotions.AddRange(dynamicPromotions.promotions);
            }

            var mediaXml = new MediaXML("", true, false);

            mediaXml.ExtractPromoCollection(advertisements);

            return mediaXml;
        }

        /// <summary>
        /// Queries with the current language, converts the results using the media URI path and
        /// removes TotalSystemPromotion entries. It returns an empty list when no source has been
        /// loaded.
        /// </summary>
        private IEnumerable<Advertisement> GetInformation(InfoIdentifier[] infoIdentifiers, InfoType[] infoTypes)
        {
            if (_additionalInformation != null)
            {
                var preferedLanguages = new List<string>
                {
                    _acceptedLanguage
                };

                var info = _additionalInformation.GetInformation(infoIdentifiers, preferedLanguages, infoTypes);
                var getInformation =
                    AdvertisementsUtils.ConvertInfoCollection(info, _mediaProviderServiceSettings.MediaUriPath);
                return getInformation
                    ?.Where(adv => adv.Type != AdvertisementType.TotalSystemPromotion)
                    .ToList();
            }
            else return new List<Advertisement>();
        }
    }
}
