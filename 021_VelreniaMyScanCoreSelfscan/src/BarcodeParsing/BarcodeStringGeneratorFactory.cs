/*
 * Builds an IBarcodeStringGenerator over a self-scan parser that is created from the given barcode
 * parameters, by the same call the connected BarcodeParserFactory.Create overload makes.
 */
using Velrenia.MyScan.Core.Selfscan.Barcodes.Factory;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    public static class BarcodeStringGeneratorFactory
    {
        public static IBarcodeStringGenerator Create(BarcodeParameters barcodeParameters)
        {
            ParameterCheck.CheckNotNull(barcodeParameters, nameof(barcodeParameters));

            var selfscanBarcodeParser = SelfscanBarcodeParserFactory.Create(barcodeParameters);

            return new BarcodeStringGenerator(selfscanBarcodeParser);
        }
    }
}
