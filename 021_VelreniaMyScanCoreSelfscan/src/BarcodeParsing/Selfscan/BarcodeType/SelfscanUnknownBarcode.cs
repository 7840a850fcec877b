/*
 * Sealed unknown-barcode type that adds no members to Barcode.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal sealed class SelfscanUnknownBarcode : Barcode
    {
    }
}
