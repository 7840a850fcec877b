/*
 * Barcode type for an invalid scan, which may carry a message about the item.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal class SelfscanInvalidBarcode : Barcode
    {
        /// <summary>
        /// Represents the ItemMessage attribute of the barcode 
        /// </summary>
        /// <remarks>
        /// This is an optional attribute, so will return an empty string if it isn't present
        /// </remarks>
        public string ItemMessage
        {
            // An absent attribute reads as an empty string, not null.
            get => this["ItemMessage"].GetValueOrDefault("");
            set => this["ItemMessage"].SetValue(value);
        }
    }
}
