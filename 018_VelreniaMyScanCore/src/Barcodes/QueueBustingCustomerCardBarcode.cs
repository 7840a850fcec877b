/*
 * Tags a scanned code as a queue-busting customer card, a type separate from CustomerCardBarcode
 * though holding the same strings.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
    public sealed class QueueBustingCustomerCardBarcode : Barcode
    {

        #region Constructors

        internal QueueBustingCustomerCardBarcode(string originalString, string barcodeString, string aimString) : base(originalString, barcodeString, aimString)
        {
        }

        #endregion
    }
}
