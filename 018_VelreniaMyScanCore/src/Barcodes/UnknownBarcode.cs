/*
 * Holds a scanned code of unknown kind; unlike the other barcode types, this class is not sealed.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
    public class UnknownBarcode : Barcode
    {

        #region Constructors

        internal UnknownBarcode(string originalString, string barcodeString, string aimString) : base(originalString, barcodeString, aimString)
        {
        }

        #endregion

    }
}
