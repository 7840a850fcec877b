/*
 * Implements the barcode scanner service with enable and disable methods that do nothing and
 * return immediately.
 */
using Velrenia.MyScan.Shared.Services;
using MvvmCross.ViewModels;

namespace Velrenia.MyScan.Mobile.Services
{
    public class DummyBarcodeScannerService : IBarcodeScannerService
    {
        public void EnableBarcodeScanner()
        {
            return;
        }

        public void DisableBarcodeScanner()
        {
            return;
        }
    }
}
