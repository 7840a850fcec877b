using Velrenia.MyScan.Core.Wall;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    /// <summary>
    ///     An interface to generate wall barcodes
    /// </summary>
    public interface IWallBarcodeStringGenerator
    {
        /// <summary>
        ///     Generates wall barcodes
        /// </summary>
        /// <param name="wallType">Type of the wall</param>
        /// <param name="wallNumber">Number of the wall</param>
        /// <param name="position">Position of the message on the wall</param>
        /// <param name="endOfBasketType">(Optional) End Of Basket Type</param>
        /// <returns>Returns a barcode string</returns>
        string Generate(WallType wallType, byte wallNumber, ushort position, byte? endOfBasketType, byte? posNumber);
    }
}
