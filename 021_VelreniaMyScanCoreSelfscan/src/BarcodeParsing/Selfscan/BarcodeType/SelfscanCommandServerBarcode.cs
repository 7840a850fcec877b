/*
 * Exposes the base Referrer, trimmed of surrounding whitespace, as Command.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal class SelfscanCommandServerBarcode : Barcode
    {
        public string Command => Referrer.Trim();
    }
}
