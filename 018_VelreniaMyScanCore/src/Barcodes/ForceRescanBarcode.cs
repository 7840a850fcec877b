/*
 * A barcode holding the same two integers as FinishBasketBarcode, readable only inside the
 * assembly, which can turn itself into a FinishBasketBarcode.
 */
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Barcodes
{
  public class ForceRescanBarcode : Barcode
  {
    internal ForceRescanBarcode(string originalString, string barcodeString, string aimString, int posNumber, int finishBasketType)
      : base(originalString, barcodeString, aimString)
    {
      PosNumber = posNumber;
      FinishBasketType = finishBasketType;
    }

    internal int PosNumber { get; }

    internal int FinishBasketType { get; }

    /// <summary>
    /// Converts current barcode into FinishBasketBarcode.
    /// </summary>
    /// <returns>Converted FinishBasketBarcode</returns>
    internal FinishBasketBarcode AsFinishBasketBarcode() => new FinishBasketBarcode(OriginalString, BarcodeString, AimString, PosNumber, FinishBasketType);
  }
}
