/*
 * Builds the text of a wall-message barcode. Generate copies its arguments into a
 * SelfscanWallBarcode and turns a null end-of-basket type or POS number into 0. It then hands that
 * object to the IBarcodeStringGenerator given at construction, which produces the returned string.
 */
using System;
using Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType;
using Velrenia.MyScan.Core.Wall;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    /// <summary>
    /// This class is responsible for generating wall barcodes
    /// </summary>
    internal class WallBarcodeStringGenerator : IWallBarcodeStringGenerator
    {
        /// <summary>
        /// Assigned only in the constructor and never null after it returns.
        /// </summary>
        private readonly IBarcodeStringGenerator _barcodeStringGenerator;

        public WallBarcodeStringGenerator(IBarcodeStringGenerator barcodeStringGenerator)
        {
            // A missing generator fails here at construction rather than on the first Generate
            // call.
            _barcodeStringGenerator = barcodeStringGenerator ??
                                      throw new ArgumentNullException("barcodeStringGenerator");
        }

        /// <summary>
        /// Generates wall barcodes
        /// </summary>
        /// <param name="wallType">Type of the wall</param>
        /// <param name="wallNumber">Number of the wall</param>
        /// <param name="position">Position of the message on the wall</param>
        /// <param name="endOfBasketType">(Optional) End Of Basket Type</param>
        /// <param name="posNumber">(Optional) The Point of Sales station where the basket is</param>
        /// <returns>Returns a barcode string</returns>
        public string Generate(WallType wallType, byte wallNumber, ushort position, byte? endOfBasketType, byte? posNumber)
        {
            // (byte)default is 0, so null and an explicit 0 produce the same barcode;
            // Generate(type, 3, 12, null, null) stores EOTType 0 and PosNumber 0.
            var wallBarcode = new SelfscanWallBarcode
            {
                WallType = wallType,
                WallNumber = wallNumber,
                Position = position,
                EndOfBasketType = endOfBasketType ?? (byte)default,
                PosNumber = posNumber ?? (byte)default
            };

            return _barcodeStringGenerator.Generate(wallBarcode);
        }
    }
}
