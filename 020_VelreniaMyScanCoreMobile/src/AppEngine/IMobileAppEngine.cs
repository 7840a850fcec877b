/*
 * Adds a swappable mobile barcode scanner to the app engine contract.
 */
using Velrenia.BarcodeScanner;
using Velrenia.MyScan.Core.AppEngine;

namespace Velrenia.MyScan.Core.Mobile.AppEngine
{
	public interface IMobileAppEngine : IAppEngine
	{
		IMobileBarcodeScanner BarcodeScanner { get; }

		void SwitchBarcodeScanner(IMobileBarcodeScanner barcodeScanner);
	}
}
