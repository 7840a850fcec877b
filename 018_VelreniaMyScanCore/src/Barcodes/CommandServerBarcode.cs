/*
 * A sealed barcode type that adds a single command string to the three strings every Barcode
 * carries.
 */
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
  public sealed class CommandServerBarcode : Barcode
  {
    internal CommandServerBarcode(string originalString, string barcodeString, string aimString, string command)
      : base(originalString, barcodeString, aimString)
    {
      Command = command;
    }

    public string Command{ get; }
  }
}
