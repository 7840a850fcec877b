/*
 * Wraps a caller-supplied barcode parser in a BarcodeFactory and returns it as an IBarcodeFactory
 * through one static method.
 */
using Velrenia.BarcodeParser;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.Selfscan.Barcodes;
using IBarcodeParser = Velrenia.BarcodeParser.IBarcodeParser;

namespace Velrenia.MyScan.Core.Selfscan.Barcodes.Factory
{
    /// <summary>
    /// We need to remove the dependency between Velrenia.MyScan.Core and Velrenia.MyScan.Core.Selfscan
    /// So implementation for BarcodeFactory will be passed as a parameter.
    /// </summary>
    public static class BarcodeFactoryFactory
    {
        public static IBarcodeFactory Create(IBarcodeParser barcodeParser)
        {
            // Every call builds a new factory around the given parser, so callers choose which
            // parser it uses.
            return new BarcodeFactory(barcodeParser);
        }
    }
}
