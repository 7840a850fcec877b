using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes.Factory
{
    public interface IBarcodeFactory
    {
        /// <summary>
        /// Creates an typed barcode.
        /// </summary>
        /// <param name="barcodeString">String representation of the barcode</param>
        /// <returns>Typed barcode</returns>
        Barcode CreateParsedBarcode(string barcodeString);

        /// <summary>
        /// Creates a typed barcode.
        /// </summary>
        /// <param name="barcodeString">String representation of the barcode</param>
        /// <param name="barcode">Created barcode or null if not created</param>
        /// <returns>True if barcode could be created else false</returns>
        bool TryCreateParsedBarcode<T>(string barcodeString, out T barcode) where T : Barcode;
    }
}
