/*
 * Decorates another mobile app engine. Every service property returns the inner engine's object
 * directly, while TryGetAppParameter, Connect, Disconnect and SwitchBarcodeScanner each run
 * through a LogExecutor created with this class's type name. MobileAppEngineFactory places it as
 * the outermost layer around MobileAppEngine.
 */
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.BarcodeScanner;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.DigitalReceipts;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.ShoppingLists;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.PassThrough;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.HostessMessages;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.IndoorPositioning.Positioning;
using System;
using Velrenia.MyScan.Core.Errors;

namespace Velrenia.MyScan.Core.Mobile.AppEngine
{
	internal class LogMobileAppEngine : IMobileAppEngine
	{
		private readonly IMobileAppEngine _appEngine;
		private readonly LogExecutor _logExecutor;

		public LogMobileAppEngine(IMobileAppEngine mobileAppEngine)
		{
			// A null inner engine fails here, so every later delegation can dereference _appEngine
			// without checks.
			_appEngine = mobileAppEngine ?? throw new ArgumentNullException(nameof(mobileAppEngine));
			// GetType().Name yields the runtime type name, LogMobileAppEngine here, and that name
			// is what the executor receives.
			_logExecutor = new LogExecutor(GetType().Name);
		}

		public IAgeVerificationService AgeVerification => _appEngine.AgeVerification;

		public IBarcodeFactory BarcodeFactory => _appEngine.BarcodeFactory;

		/// <summary>
		/// Explicit IAppEngine implementation: callers holding the base interface get the same
		/// scanner object as the public BarcodeScanner property. Both read from the inner engine on
		/// each access, so a switched scanner shows up through either view.
		/// </summary>
		IBarcodeScanner IAppEngine.BarcodeScanner => _appEngine.BarcodeScanner;

		public IMobileBarcodeScanner BarcodeScanner => _appEngine.BarcodeScanner;

		public IBasket Basket => _appEngine.Basket;

		public ICouponService Coupons => _appEngine.Coupons;

		public IDigitalReceiptService DigitalReceipts => _appEngine.DigitalReceipts;

		public ILogService Log => _appEngine.Log;

		public IShoppingListService ShoppingLists => _appEngine.ShoppingLists;

		public IHistoricalBasketService HistoricalBaskets => _appEngine.HistoricalBaskets;

		public IPassThroughService PassThroughService => _appEngine.PassThroughService;

        public bool Connected => _appEngine.Connected;

		public IAdvertisementService Advertisements => _appEngine.Advertisements;

		public IHostessMessagesService HostessMessages => _appEngine.HostessMessages;

		public IPositionService PositionService => _appEngine.PositionService;

		public IErrorService ErrorService => _appEngine.ErrorService;

		public bool TryGetAppParameter(string parameterName, out string parameterValue)
		{
			// The method group and out parameter pass straight through, so parameterValue and the
			// return value are whatever the inner engine yields under the executor.
			return _logExecutor.Execute(nameof(TryGetAppParameter), _appEngine.TryGetAppParameter, parameterName, out parameterValue);
		}

		public void Connect()
		{
			_logExecutor.Execute("Connect", () => _appEngine.Connect());
		}

		public void Disconnect()
		{
			_logExecutor.Execute("Disconnect", () => _appEngine.Disconnect());
		}

		public void SwitchBarcodeScanner(IMobileBarcodeScanner barcodeScanner)
		{
			_logExecutor.Execute("SwitchBarcodeScanner", () => _appEngine.SwitchBarcodeScanner(barcodeScanner));
		}
	}
}
