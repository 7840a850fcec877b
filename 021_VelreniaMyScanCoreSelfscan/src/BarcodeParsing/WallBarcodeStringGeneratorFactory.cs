/*
 * Each call wraps the supplied IBarcodeStringGenerator in a new WallBarcodeStringGenerator and
 * returns it only through its interface.
 */
namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    public static class WallBarcodeStringGeneratorFactory
    {
        public static IWallBarcodeStringGenerator Create(IBarcodeStringGenerator barcodeStringGenerator)
        {
            return new WallBarcodeStringGenerator(barcodeStringGenerator);
        }

    }
}
