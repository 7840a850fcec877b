/*
 * A bind source exposes scan instructions, the visibility of the soft scan button, that button's
 * command, and a handler for scanned barcodes. Apply accepts any type that implements the source.
 */
using Velrenia.BarcodeScanner;
using MvvmCross.Commands;

namespace Velrenia.MyScan.Shared.Services
{
    public interface ISoftScanButtonBindSource
    {
        string ScanInstructions { get; set; }

        bool SoftButtonScanVisible { get; set; }

        IMvxCommand SoftButtonScanClicked { get; set; }

        void OnBarcodeScanned(object sender, BarcodeScannedEventArgs e);
    }

    public interface ISoftScanButtonBindService
    {
        void Apply<T>(T visibilitySource) where T : ISoftScanButtonBindSource;
    }
}
