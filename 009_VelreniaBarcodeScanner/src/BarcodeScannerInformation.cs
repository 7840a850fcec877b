using System;

namespace Velrenia.BarcodeScanner
{
    /// <summary>
    /// Barcode Scanner information object.
    /// </summary>
    public sealed class BarcodeScannerInformation
    {
        /// <summary>
        /// Construct a barcode scanner information object with the given information.
        /// </summary>
        /// <param name="barcodeScannerName">The barcode scanner name.</param>
        /// <param name="barcodeScannerVersion">The barcode scanner version.</param>
        public BarcodeScannerInformation(string barcodeScannerName, string barcodeScannerVersion)
        {
            BarcodeScannerName = !string.IsNullOrWhiteSpace(barcodeScannerName) ? barcodeScannerName : throw new ArgumentNullException(nameof(barcodeScannerName));
            BarcodeScannerVersion = !string.IsNullOrWhiteSpace(barcodeScannerVersion) ? barcodeScannerVersion : throw new ArgumentNullException(nameof(barcodeScannerVersion));
        }

        /// <summary>
        /// Get the barcode scanner name.
        /// </summary>
        public string BarcodeScannerName { get; }

        /// <summary>
        /// Get the barcode scanner version.
        /// </summary>
        public string BarcodeScannerVersion { get; }
    }
}
