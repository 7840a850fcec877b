/*
 * A sealed barcode type that adds two integers, PosNumber and FinishBasketType, to the base
 * barcode strings; both are fixed at construction.
 */
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
  public sealed class FinishBasketBarcode : Barcode
  {
    internal FinishBasketBarcode(string originalString, string barcodeString, string aimString, int posNumber, int finishBasketType)
      : base(originalString, barcodeString, aimString)
    {
      PosNumber = posNumber;
      FinishBasketType = finishBasketType;
    }

    public int PosNumber { get; }

    public int FinishBasketType { get; }
  }
}
