using System;

namespace Velrenia.BarcodeScanner
{
    /// <summary>
    /// Interface implementing a barcode scanner.
    /// </summary>
    public interface IBarcodeScanner
    {
        /// <summary>
        /// Scanned event raised whenever a barcode has been scanned.
        /// </summary>
        event EventHandler<BarcodeScannedEventArgs> BarcodeScanned;
    }
}
