/*
 * Extends the evaluation context with what parsing needs: the external data used for field
 * lookups, the decoded scan data and the whole barcode segment. The parser and the remainder go to
 * the base context.
 */
using Velrenia.Selfscan.Barcodes.ExternalData;
using Selfscan.Barcodes.ExternalData;

namespace Selfscan.Barcodes
{
    /// <summary>
    /// Parse context for Parse Language.
    /// </summary>
    internal sealed class ParseContext
        : EvaluationContext
    {
        public ParseContext(BarcodeParser barcodeParser, IExternalData externalData,
            AimBarcode scanData, StringSegment barcode, StringSegment remainder)
            : base(barcodeParser, remainder)
        {
            this.ExternalData = externalData;
            this.ScanData = scanData;
            this.Barcode = barcode;
        }

        public IExternalData ExternalData { get; private set; }

        public AimBarcode ScanData { get; private set; }

        public StringSegment Barcode { get; private set; }
    }
}
