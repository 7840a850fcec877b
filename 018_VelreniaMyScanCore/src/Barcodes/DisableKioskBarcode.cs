/*
 * Tags a scanned code as a request to disable the kiosk; the type alone distinguishes it.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
    public sealed class DisableKioskBarcode : Barcode
    {

        #region Constructors

        /// <summary>
        /// Creation is limited to this assembly.
        /// </summary>
        internal DisableKioskBarcode(string originalString, string barcodeString, string aimString) : base(originalString, barcodeString, aimString)
        {
        }

        #endregion
    }
}
