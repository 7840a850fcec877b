/*
 * Tags a scanned code as an item; one constructor also passes a read-only attribute map to
 * Barcode.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Barcodes
{
    public sealed class ItemBarcode : Barcode
    {

        #region Constructors

        /// <summary>
        /// No attributes are passed here.
        /// </summary>
        internal ItemBarcode(string originalString, string barcodeString, string aimString) : base(originalString, barcodeString, aimString)
        {
        }

        /// <summary>
        /// Each key can map to several values.
        /// </summary>
        internal ItemBarcode(string originalString, string barcodeString, string aimString, IReadOnlyDictionary<string, IReadOnlyList<string>> attributes) : base(originalString, barcodeString, aimString, attributes)
        {
        }

        #endregion
    }
}
