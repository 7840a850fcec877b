/*
 * Decorates a mobile barcode scanner. Its calls and re-raised scan events run through a
 * LogExecutor created with this class's type name.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeScanner;
using Velrenia.MyScan.Core.Logging;
using System;

namespace Velrenia.MyScan.Core.Mobile.Barcodes
{
	internal class LogMobileBarcodeScanner : IMobileBarcodeScanner
	{
		private readonly IMobileBarcodeScanner _mobileBarcodeScanner;
		private readonly LogExecutor _logExecutor;

		public LogMobileBarcodeScanner(IMobileBarcodeScanner mobileBarcodeScanner)
		{
			_mobileBarcodeScanner = mobileBarcodeScanner ?? throw new ArgumentNullException(nameof(mobileBarcodeScanner));
			_logExecutor = new LogExecutor(GetType().Name);
			// Because the subscription is made here, scans from the inner scanner reach this
			// wrapper's subscribers from construction on.
			mobileBarcodeScanner.BarcodeScanned += HandleBarcodeScanned;
		}

		public event EventHandler<BarcodeScannedEventArgs> BarcodeScanned;

		private void HandleBarcodeScanned(object sender, BarcodeScannedEventArgs e)
		{
			// The original sender and arguments are passed on unchanged. With no subscribers, the
			// null-conditional skips the invocation.
			_logExecutor.Execute("HandleBarcodeScanned", () => BarcodeScanned?.Invoke(sender, e));
		}

		public void InitializeBarcodeParser(IBarcodeParser barcodeParser)
		{
			_logExecutor.Execute("InitializeBarcodeParser", () => _mobileBarcodeScanner.InitializeBarcodeParser(barcodeParser));
		}

		public BarcodeScannerInformation GetBarcodeScannerInformation()
		{
			// The inner scanner's information is returned as the executor yields it.
			return _logExecutor.Execute("GetBarcodeScannerInformation", () => _mobileBarcodeScanner.GetBarcodeScannerInformation());
		}
	}
}
