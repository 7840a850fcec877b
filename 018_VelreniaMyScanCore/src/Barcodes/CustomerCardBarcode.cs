/*
 * Tags a scanned code as a customer card, adding no data to Barcode.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
    public sealed class CustomerCardBarcode : Barcode
    {

        #region Constructors

        /// <summary>
        /// Only this assembly can construct it.
        /// </summary>
        internal CustomerCardBarcode(string originalString, string barcodeString, string aimString) : base(originalString, barcodeString, aimString)
        {
        }

        #endregion
    }
}
