/*
 * Turns the barcode scanner on or off through two separate calls.
 */
using MvvmCross.ViewModels;

namespace Velrenia.MyScan.Shared.Services
{
    public interface IBarcodeScannerService
    {
        void EnableBarcodeScanner();
        void DisableBarcodeScanner();
    }
}
