using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    /// <summary>
    ///     Defines methods for a barcode string generator which gets a barcode string from a barcode object
    /// </summary>
    public interface IBarcodeStringGenerator
    {
        /// <summary>
        ///     Gets a barcode string from a barcode object
        /// </summary>
        /// <param name="barcode">Barcode object</param>
        /// <returns>Barcode string</returns>
        string Generate<TBarcode>(TBarcode barcode) where TBarcode : Barcode, new();
    }
}
