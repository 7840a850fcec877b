using System;

using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.BarcodeScanner
{
    /// <summary>
    /// Event args describing the received barcode.
    /// </summary>
    public sealed class BarcodeScannedEventArgs : EventArgs
    {
        /// <summary>
        /// Get the barcode.
        /// </summary>
        public Barcode Barcode
        {
            get;
        }

        /// <summary>
        /// Construct a new arguments instance with the given barcode.
        /// </summary>
        /// <param name="barcode">The scanned barcode.</param>
        public BarcodeScannedEventArgs(Barcode barcode)
        {
            Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));
        }
    }
}
