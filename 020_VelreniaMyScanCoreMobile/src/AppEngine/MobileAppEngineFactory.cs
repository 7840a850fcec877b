/*
 * Builds a fully wired mobile app engine from a scanner, log writer, device type and settings.
 * Program parameters are loaded from the server first, because they decide the plugin URIs, the
 * coupon and media paths, the barcode parser and the pass-through server. One cookie container is
 * given to the parameter client, the business server client and the ticket processor factory, and
 * one RestClientService serves them all. The result is a MobileAppEngine wrapped in
 * LogMobileAppEngine.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeScanner;
using Velrenia.Logging;
using Velrenia.Rest;
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.DigitalReceipts;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.Mobile.Settings;
using Velrenia.MyScan.Core.Selfscan;
using Velrenia.MyScan.Core.Selfscan.AgeVerification;
using Velrenia.MyScan.Core.Selfscan.Baskets;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.MyScan.Core.Selfscan.Coupons;
using Velrenia.MyScan.Core.Selfscan.DigitalReceipts;
using Velrenia.MyScan.Core.Selfscan.MyPromo;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;
using Velrenia.MyScan.Core.Selfscan.ShoppingLists;
using Velrenia.MyScan.Core.Selfscan.HistoricalBaskets;
using Velrenia.MyScan.Core.Selfscan.PassThrough;
using Velrenia.ParametersService;
using Velrenia.MyScan.Core.Mobile.Basket;
using Velrenia.MyScan.Core.Selfscan.Barcodes;
using Velrenia.MyScan.Core.Selfscan.Barcodes.Factory;
using Velrenia.MyScan.Core.Selfscan.BarcodeParsing;
using Velrenia.MyScan.Core.ShoppingLists;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.PassThrough;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.HostessMessages;
using Velrenia.MyScan.Core.Selfscan.HostessMessages;
using Velrenia.IndoorPositioning.Positioning;
using System;
using System.Net;

namespace Velrenia.MyScan.Core.Mobile.AppEngine
{
	public static class MobileAppEngineFactory
    {
		public static IMobileAppEngine Create(IMobileBarcodeScanner barcodeScanner, ILogWriter logWriter, MobileDeviceType mobileDeviceType, MobileSettings settings, IPositionService positionService = null)
		{
			// Only these three are checked. mobileDeviceType is an enum and cannot be null, and
			// positionService may stay null.
			ParameterCheck.CheckNotNull(barcodeScanner, nameof(barcodeScanner));
			ParameterCheck.CheckNotNull(logWriter, nameof(logWriter));
			ParameterCheck.CheckNotNull(settings, nameof(settings));

			var logService = LogServiceFactory.Create(logWriter);
			var cookieContainer = new CookieContainer();
			var restClientService = new RestClientService();

			// Parameters are fetched before any service is built, so the plugin URI choice and
			// every service setting below can read them.
			var parameters = CreateAndLoadParameters(settings, cookieContainer, logWriter, restClientService);

			// A hybrid offline ticket processor is rejected outright, so an engine is built only
			// for other processor types.
			if (parameters.OfflineTicketProcessorParameters.TicketProcessorType == Selfscan.ProgramParameters.Enums.TicketProcessorType.HybridTicketProcessor)
			{
				throw new InvalidOperationException("HybridTicketProcessor configuration is not supported in MobileAppEngine.");
			}

			var myScanPluginUriParser = new MyScanPluginUriParser();
			// The parameter lookup always uses the legacy URI form, but these plugin URIs follow
			// the loaded AppendPluginName setting.
			var myScanPluginUris = myScanPluginUriParser.Get(settings.ServerUri, parameters.UriSettingsParameters.AppendPluginName);

			var serverUrl = myScanPluginUris.SelfScanEnginePluginUri;
			// The business server client receives the self-scan engine, device and shopping list
			// plugin URIs plus the shared cookie container. Most services below reuse it.
			var businessServerRestClient = new BusinessServerRestClient(serverUrl, myScanPluginUris.DevicePluginUri, myScanPluginUris.ShoppingListPluginUri, logWriter, restClientService, settings, cookieContainer);

			// The flag becomes true only when the parameter exists and bool.TryParse reads it as
			// true. For example, True or true enables it, while 1 or yes leave the client's
			// default.
			if (parameters.AppParameters.TryGet("IsSelfscanEnginePluginUsedForShoppingList", out var isSelfscanEnginePluginUsedForShoppingList))
			{
				if (bool.TryParse(isSelfscanEnginePluginUsedForShoppingList, out var shoppingListsUseSelfscanEnginePlugin) && shoppingListsUseSelfscanEnginePlugin)
				{
					businessServerRestClient.IsSelfscanEnginePluginUsedForShoppingList = true;
				}
			}

			var ageVerificationService = AgeVerificationServiceFactory.Create(businessServerRestClient);

			var couponServiceSettings = new CouponServiceSettings(parameters.MyPromoParameters.MobileMediaUriPath);
			var couponService = CouponServiceFactory.Create(businessServerRestClient, couponServiceSettings);

			var digitalReceiptService = DigitalReceiptServiceFactory.Create(businessServerRestClient, logService);

			// Ticket processors are built against settings.ServerUri itself, not the parsed plugin
			// URIs, and use the same cookie container.
			var ticketProcessorFactory = new MobileTicketProcessorFactory(settings.ServerUri, logWriter, cookieContainer, restClientService);
			// An undefined device type throws here, before the basket is created.
			var origin = MobileDeviceTypeToOriginConverter.Convert(mobileDeviceType);

			var basketCreator = new MobileBasketCreator(ticketProcessorFactory, origin, settings);
			var mediaProviderSettings = new MediaProviderServiceSettings(parameters.MyPromoParameters.DefaultLanguage, parameters.MyPromoParameters.MobileMediaUriPath);
			var mediaProviderService = CreateBasketMediaProviderService(businessServerRestClient, mediaProviderSettings);
			// The basket gets a NullRescanMaybeHandler, the basket creator that carries the device
			// origin, and its own media provider. The advertisement service below gets a separate
			// provider built from the same settings.
			var basket = BasketFactory.Create(couponService, businessServerRestClient, new NullRescanMaybeHandler(), basketCreator, parameters, mediaProviderService, settings.Authentication);

			var myPromoService = new Core.Selfscan.MyPromo.AdvertisementService(CreateAppEngineMediaProviderService(businessServerRestClient, mediaProviderSettings));

			var shoppingListService = new ShoppingListService(businessServerRestClient, basket);

			var historicalBasketService = new HistoricalBasketService(businessServerRestClient);

			// A null, empty or whitespace pass-through URI in the parameters falls back to the
			// main server URI.
			var passThroughServiceServerUri = string.IsNullOrWhiteSpace(parameters.PassThroughParameters.PassThroughServiceServerUri)
				? settings.ServerUri
				: parameters.PassThroughParameters.PassThroughServiceServerUri;
			var passThroughService = new PassThroughService(passThroughServiceServerUri, logWriter, restClientService, settings);

			var hostessMessageService = HostessMessageFactory.CreateHostessMessagesService(businessServerRestClient, basket);
			// One parser serves both the barcode factory and the engine, which attaches it to each
			// scanner.
			var barcodeParser = BarcodeParserFactory.Create(parameters.BarcodeParameters, logWriter);
			var barcodeFactory = BarcodeFactoryFactory.Create(barcodeParser);

			var mobileAppEngine = Create(barcodeFactory, barcodeParser, ageVerificationService, barcodeScanner, basket, couponService, digitalReceiptService, logService, shoppingListService, historicalBasketService, passThroughService, myPromoService, hostessMessageService, parameters.AppParameters, positionService);
			return mobileAppEngine;
		}

		/// <summary>
		/// Builds the concrete engine and wraps it, so callers of the public Create only ever
		/// receive the logging decorator.
		/// </summary>
		private static IMobileAppEngine Create(IBarcodeFactory barcodeFactory, IBarcodeParser barcodeParser, IAgeVerificationService ageVerificationService, IMobileBarcodeScanner barcodeScanner, IBasket basket, ICouponService couponService, IDigitalReceiptService digitalReceiptService, ILogService logService, IShoppingListService shoppingListService, IHistoricalBasketService historicalBasketService, IPassThroughService passThroughService, IAdvertisementService advertisementService, IHostessMessagesService hostessMessageService, IAppParameters appParameters, IPositionService positionService)
		{
			var mobileAppEngine = new MobileAppEngine(barcodeFactory, barcodeParser, ageVerificationService, barcodeScanner, basket, couponService, digitalReceiptService, logService, shoppingListService, historicalBasketService, passThroughService, advertisementService, hostessMessageService, appParameters, positionService);
			return new LogMobileAppEngine(mobileAppEngine);
		}

		private static Parameters CreateAndLoadParameters(MobileSettings settings, CookieContainer cookieContainer, ILogWriter logWriter, IRestClientService restClientService)
		{
			// This client receives the same cookie container that the later clients receive.
			var restClient = restClientService.CreateRestClient(settings, logWriter, cookieContainer);

			var myScanPluginUriParser = new MyScanPluginUriParser();
			// Parameters are always read through the legacy plugin URI form, because
			// AppendPluginName is itself one of the parameters being loaded.
			var legacyPluginUri = true;
			var myScanPluginUris = myScanPluginUriParser.Get(settings.ServerUri, legacyPluginUri);

			var parameterService = ParametersServiceFactory.Create(myScanPluginUris.SelfScanEnginePluginUri, restClient, logWriter, isCachingRequired: false);
			// Parameters are resolved for the fixed self-scan program name and the configured
			// store id.
			var resolveParameterSettings = new ParametersServiceSettings
			{
				ProgramName = Selfscan.BusinessServer.SelfscanConstants.Requests.ProgramName,
				StoreId = settings.Store.Id,
			};

			var parameters = parameterService.ResolveParameters<Parameters>(resolveParameterSettings);

			return parameters;
		}

		/// <summary>
		/// Constructs the basket media provider; the helper below does the same for the app-engine
		/// provider, from the same client and settings.
		/// </summary>
		private static IBasketMediaProvider CreateBasketMediaProviderService(IBusinessServerRestClient businessServerRestClient, MediaProviderServiceSettings mediaProviderServiceSettings)
		{
			var basketMediaProviderService = new BasketMediaProviderService(businessServerRestClient, mediaProviderServiceSettings);
			return basketMediaProviderService;
		}

		private static IAppEngineMediaProvider CreateAppEngineMediaProviderService(IBusinessServerRestClient businessServerRestClient, MediaProviderServiceSettings mediaProviderServiceSettings)
		{
			var appEngineMediaProviderService = new AppEngineMediaProviderService(businessServerRestClient, mediaProviderServiceSettings);
			return appEngineMediaProviderService;
		}
	}
}
