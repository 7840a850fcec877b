/*
 * Immutable carrier for the raw scan strings handed to a parser. The AIM and barcode strings must
 * be non-null, while the original string is stored as given, even when null.
 */
using System;

namespace Velrenia.BarcodeParser.Barcodes
{
    public sealed class BarcodeData
    {
        public string AimString { get; }
        public string BarcodeString { get; }
        public string OriginalString { get; }

        public BarcodeData(string aimString, string barcodeString, string originalString)
        {
            AimString = aimString ?? throw new ArgumentNullException(nameof(aimString));
            BarcodeString = barcodeString ?? throw new ArgumentNullException(nameof(barcodeString));
            OriginalString = originalString;
        }
    }
}
