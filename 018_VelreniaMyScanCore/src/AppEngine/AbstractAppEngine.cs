/*
 * Base for app engines. The constructor checks each required service for null and stores it behind
 * a matching Log* wrapper, so callers who reach services through the public properties go through
 * those wrappers. The log service is also published as the static LogService.Instance before Log
 * is built, and Log then reports whether a position service was given. App parameters stay
 * unwrapped and are read only through TryGetAppParameter. Subclasses supply Connect and Disconnect
 * and may reassign any property through its protected setter.
 */
using System;
using Velrenia.BarcodeScanner;
using Velrenia.IndoorPositioning.Positioning;
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.DigitalReceipts;
using Velrenia.MyScan.Core.Errors;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.PassThrough;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.HostessMessages;
using Velrenia.ParametersService;
using Velrenia.MyScan.Core.ShoppingLists;

namespace Velrenia.MyScan.Core.AppEngine
{
    public abstract class AbstractAppEngine : IAppEngine
    {
        /// <summary>
        /// Held privately and never wrapped; it is reached only through TryGetAppParameter.
        /// </summary>
        private readonly IAppParameters _appParameters;

        public IAgeVerificationService AgeVerification { get; protected set; }
        public IBasket Basket { get; protected set; }
        public ICouponService Coupons { get; protected set; }
        public IDigitalReceiptService DigitalReceipts { get; protected set; }
        public ILogService Log { get; protected set; }
        public IShoppingListService ShoppingLists { get; protected set; }
        public IHistoricalBasketService HistoricalBaskets { get; protected set; }
        public IPassThroughService PassThroughService { get; protected set; }
        /// <summary>
        /// The base never sets this, so it stays false until a subclass changes it.
        /// </summary>
        public bool Connected { get; protected set; }
        public IAdvertisementService Advertisements { get; protected set; }
        public IBarcodeFactory BarcodeFactory { get; protected set; }
        public IBarcodeScanner BarcodeScanner { get; protected set; }
        public IHostessMessagesService HostessMessages { get; protected set; }
        public IPositionService PositionService { get; protected set; }
        public IErrorService ErrorService { get; protected set; }

        /// <summary>
        /// Internal, so only types in this assembly can derive from it. Arguments are checked in
        /// order, and a null one throws ArgumentNullException, so properties assigned earlier may
        /// already be set when it throws. Only positionService may be null.
        /// </summary>
        internal AbstractAppEngine(
            IAgeVerificationService ageVerificationService,
            IBarcodeFactory barcodeFactory,
            IBarcodeScanner barcodeScanner,
            IBasket basket,
            ICouponService couponService,
            IDigitalReceiptService digitalReceiptService,
            ILogService logService,
            IShoppingListService shoppingListService,
            IHistoricalBasketService historicalBasketService,
            IPassThroughService passThroughService,
            IAdvertisementService advertisementService,
            IHostessMessagesService hostessMessagesService,
            IAppParameters appParameters,
            IPositionService positionService = null)
        {
            if (ageVerificationService == null)
                throw new ArgumentNullException(nameof(ageVerificationService));
            // The wrapper is stored rather than the raw service, so calls through AgeVerification
            // go through LogExecutor.
            AgeVerification = new LogAgeVerificationService(ageVerificationService);

            if (barcodeFactory == null)
                throw new ArgumentNullException(nameof(barcodeFactory));
            BarcodeFactory = new LogBarcodeFactory(barcodeFactory);

            if (barcodeScanner == null)
                throw new ArgumentNullException(nameof(barcodeScanner));
            BarcodeScanner = new LogBarcodeScanner(barcodeScanner);

            if (basket == null)
                throw new ArgumentNullException(nameof(basket));
            Basket = new LogBasket(basket);

            if (couponService == null)
                throw new ArgumentNullException(nameof(couponService));
            Coupons = new LogCouponService(couponService);

            if (digitalReceiptService == null)
                throw new ArgumentNullException(nameof(digitalReceiptService));
            DigitalReceipts = new LogDigitalReceiptService(digitalReceiptService);

            if (shoppingListService == null)
                throw new ArgumentNullException(nameof(shoppingListService));
            ShoppingLists =  new LogShoppingListService(shoppingListService);

            // This static instance is shared, and each engine constructed overwrites it. Log must
            // be assigned here, before the Log.Info calls below, or those calls would reach a null
            // property.
            LogService.Instance = logService ?? throw new ArgumentNullException(nameof(logService));
            Log = new AppLogService(LogService.Instance);

            if (historicalBasketService == null)
                throw new ArgumentNullException(nameof(historicalBasketService));
            HistoricalBaskets = new LogHistoricalBasketService(historicalBasketService);

            if (passThroughService == null)
                throw new ArgumentNullException(nameof(passThroughService));
            PassThroughService = new LogPassThroughService(passThroughService);

            if (advertisementService == null)
                throw new ArgumentNullException(nameof(advertisementService));
            Advertisements = new LogAdvertisementService(advertisementService);

            if (hostessMessagesService == null)
                throw new ArgumentNullException(nameof(hostessMessagesService));
            HostessMessages = new LogHostessMessagesService(hostessMessagesService);

            // This is checked after the wrappers above, so a null appParameters throws only after
            // those properties are already set.
            _appParameters = appParameters ?? throw new ArgumentNullException(nameof(appParameters));

            // Without a position service, a NullPositionService stands in, so PositionService is
            // never null after construction.
            if (positionService != null)
            {
                Log.Info("PositionService was provided.");
                PositionService = new LogPositionService(positionService);
            }
            else
            {
                Log.Info("PositionService was not provided. Using NullPositionService.");
                PositionService = new LogPositionService(new NullPositionService());
            }

            // Not injected: each engine builds its own ErrorService and wraps it like the other
            // services.
            ErrorService = new LogErrorService(new ErrorService());
        }

        /// <summary>
        /// Forwards to the unwrapped parameters store, so this call bypasses the Log* wrappers.
        /// </summary>
        public bool TryGetAppParameter(string parameterName, out string parameterValue) => _appParameters.TryGet(parameterName, out parameterValue);

        /// <summary>
        /// Connect and Disconnect have no base behaviour; each subclass supplies both.
        /// </summary>
        public abstract void Connect();
        public abstract void Disconnect();
    }
}
