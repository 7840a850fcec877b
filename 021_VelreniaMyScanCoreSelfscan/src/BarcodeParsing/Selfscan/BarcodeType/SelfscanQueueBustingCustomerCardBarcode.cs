/*
 * Queue-busting customer-card barcode type that adds no members to Barcode.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType
{
    internal class SelfscanQueueBustingCustomerCardBarcode : Barcode
    {
    }
}
