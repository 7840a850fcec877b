/*
 * Implements the mobile engine on top of AbstractAppEngine and adds barcode parser wiring for the
 * scanner. The constructor and SwitchBarcodeScanner both hand the stored parser to a scanner, then
 * publish that scanner wrapped in LogMobileBarcodeScanner, so BarcodeScanner never exposes the raw
 * scanner. Connect and Disconnect have empty bodies.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeScanner;
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.DigitalReceipts;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.Mobile.Barcodes;
using Velrenia.MyScan.Core.Selfscan;
using Velrenia.MyScan.Core.ShoppingLists;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.PassThrough;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.HostessMessages;
using Velrenia.ParametersService;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.IndoorPositioning.Positioning;
using System;

namespace Velrenia.MyScan.Core.Mobile.AppEngine
{
	internal class MobileAppEngine : AbstractAppEngine, IMobileAppEngine
	{
		/// <summary>
		/// Set once in the constructor and handed to each scanner that becomes current.
		/// </summary>
		private readonly IBarcodeParser _barcodeParser;

		public MobileAppEngine(
			IBarcodeFactory barcodeFactory,
			IBarcodeParser barcodeParser,
			IAgeVerificationService ageVerificationService,
			IMobileBarcodeScanner barcodeScanner,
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
			: base(ageVerificationService, barcodeFactory, barcodeScanner, basket, couponService, digitalReceiptService, logService, shoppingListService, historicalBasketService, passThroughService, advertisementService, hostessMessagesService, appParameters, positionService)
		{
			// This check runs after the base constructor, which has already received
			// barcodeScanner. It still stops a null scanner before the parser is attached.
			if (barcodeScanner == null)
			{
				throw new ArgumentNullException(nameof(barcodeScanner));
			}

			// The parser must be stored before InitiliazeBarcodeParser runs, because that helper
			// passes _barcodeParser to the scanner.
			_barcodeParser = barcodeParser ?? throw new ArgumentNullException(nameof(barcodeParser));
			InitiliazeBarcodeParser(barcodeScanner);
			BarcodeScanner = new LogMobileBarcodeScanner(barcodeScanner);
		}
		public IMobileBarcodeScanner BarcodeScanner
		{
			get;
			set;
		}

		public override void Connect()
		{
		}

		public override void Disconnect()
		{
		}

		public void SwitchBarcodeScanner(IMobileBarcodeScanner barcodeScanner)
		{
			if (barcodeScanner == null)
			{
				throw new ArgumentNullException(nameof(barcodeScanner));
			}

			// The new scanner gets the parser first. The property is then replaced with a fresh
			// wrapper around it.
			InitiliazeBarcodeParser(barcodeScanner);
			BarcodeScanner = new LogMobileBarcodeScanner(barcodeScanner);
		}

		private void InitiliazeBarcodeParser(IMobileBarcodeScanner barcodeScanner)
		{
			ParameterCheck.CheckNotNull(barcodeScanner, nameof(barcodeScanner));
			barcodeScanner.InitializeBarcodeParser(_barcodeParser);
		}
	}
}
