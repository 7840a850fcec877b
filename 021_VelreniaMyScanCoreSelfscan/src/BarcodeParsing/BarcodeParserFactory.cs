/*
 * Builds the parser chain. A self-scan barcode parser is wrapped by the library's selfscan parser
 * factory, together with a table of converters keyed by type and a fallback creator. The result is
 * then wrapped again in the local BarcodeParser. The two overloads differ only in the
 * configuration, the handler table and the fallback they use.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Selfscan;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Selfscan.Barcodes.Factory;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;
using Selfscan_BarcodeParser = Velrenia.Selfscan.Barcodes.BarcodeParser;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    public static class BarcodeParserFactory
    {
        /// <summary>
        /// Connected mode uses the given parameters and the full connected handler table, with
        /// ItemBarcode as the fallback. It also passes the UPC-A to EAN-13 setting on to the
        /// wrapper.
        /// </summary>
        public static IBarcodeParser Create(BarcodeParameters barcodeParameters, ILogWriter logWriter)
        {
            ParameterCheck.CheckNotNull(barcodeParameters, nameof(barcodeParameters));
            ParameterCheck.CheckNotNull(logWriter, nameof(logWriter));

            Selfscan_BarcodeParser selfScanBarcodeParser = SelfscanBarcodeParserFactory.Create(barcodeParameters);

            IBarcodeParser barcodeParser =
                Velrenia.BarcodeParser.Selfscan.BarcodeParserFactory.Create(selfScanBarcodeParser, logWriter,
                    ConnectedBarcodeHandlers.GetBarcodeHandlers(),
                    ConnectedBarcodeHandlers.CreateItemBarcode);
            return new BarcodeParser(barcodeParser, barcodeParameters.ConvertUPCAtoEAN13);
        }

        /// <summary>
        /// Disconnected mode uses the default self-scan configuration and only the unknown-barcode
        /// handler. UPC-A conversion stays off.
        /// </summary>
        public static IBarcodeParser Create(ILogWriter logWriter)
        {
            ParameterCheck.CheckNotNull(logWriter, nameof(logWriter));

            Selfscan_BarcodeParser selfScanBarcodeParser = SelfscanBarcodeParserFactory.Create();

            IBarcodeParser barcodeParser =
                Velrenia.BarcodeParser.Selfscan.BarcodeParserFactory.Create(selfScanBarcodeParser, logWriter,
                    DisconnectedBarcodeHandlers.GetBarcodeHandlers(),
                    DisconnectedBarcodeHandlers.CreateUnknownBarcode);
            return new BarcodeParser(barcodeParser);
        }
    }
}
