/*
 * Customer-card barcode type that adds no members to the base Barcode.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal class SelfscanCustomerCardBarcode : Barcode
    {
    }
}
