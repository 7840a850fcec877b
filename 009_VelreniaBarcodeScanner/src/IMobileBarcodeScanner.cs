using Velrenia.BarcodeParser;

namespace Velrenia.BarcodeScanner
{
    /// <summary>
    /// Interface implementing a mobile barcode scanner.
    /// </summary>
    public interface IMobileBarcodeScanner : IBarcodeScanner
    {
        /// <summary>
        /// Initialize the barcode scanner for parsing with the given barcode parser.
        /// </summary>
        /// <param name="barcodeParser">The barcode parser.</param>
        void InitializeBarcodeParser(IBarcodeParser barcodeParser);

        /// <summary>
        /// Get the barcode scanner information.
        /// </summary>
        /// <returns>The barcode scanner information instance.</returns>
        BarcodeScannerInformation GetBarcodeScannerInformation();
    }
}
