/*
 * Tags a scanned code as a basket-cancel request; the type alone signals it.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
    public sealed class CancelBasketBarcode : Barcode
    {
        #region Constructors

        /// <summary>
        /// Internal, so only this assembly can create one.
        /// </summary>
        internal CancelBasketBarcode(string originalString, string barcodeString, string aimString) : base(originalString, barcodeString, aimString)
        {
        }

        #endregion
    }
}
