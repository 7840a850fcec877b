/*
 * A barcode that may carry an ItemMessage parsed from text.
 */
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Barcodes
{
  public sealed class InvalidBarcode : Barcode
  {
    internal InvalidBarcode(
      string originalString,
      string barcodeString,
      string aimString,
      string itemMessage)
      : base(originalString, barcodeString, aimString)
    {
      // When itemMessage is null or not an integer, ItemMessage stays null; "42" gives an
      // ItemMessage with Number 42.
      if (int.TryParse(itemMessage, out int number))
      {
        ItemMessage = new ItemMessage(number);
      }
    }

    public ItemMessage ItemMessage { get; }
  }
}
