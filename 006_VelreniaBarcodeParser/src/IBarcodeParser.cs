/*
 * Contract for turning BarcodeData scan strings into a Barcode.
 */
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.BarcodeParser
{
    public interface IBarcodeParser
    {
        Barcode Parse(BarcodeData barcodeData);
    }
}
