/*
 * Tags a scanned code as a hostess code, carrying only the three base Barcode strings.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
    public sealed class HostessBarcode : Barcode
    {

        #region Constructors

        /// <summary>
        /// Only this assembly can construct it.
        /// </summary>
        internal HostessBarcode(string originalString, string barcodeString, string aimString) : base(originalString, barcodeString, aimString)
        {
        }

        #endregion
    }
}
