using Velrenia.Barcodes.Aim;
using Velrenia.Selfscan.Barcodes.ExternalData;

namespace Velrenia.Selfscan.Barcodes
{
	/// <summary>
	/// The evaluation context of one barcode being parsed against a format.
	/// </summary>
	internal sealed class ParseContext : EvaluationContext
	{
		public ParseContext(IBarcodeParser barcodeParser, IExternalData externalData, AimBarcode scanData, StringSegment barcode, StringSegment remainder)
			: base(barcodeParser, remainder)
		{
			ExternalData = externalData;
			ScanData = scanData;
			Barcode = barcode;
		}
		public IExternalData ExternalData { get; private set; }
		public AimBarcode ScanData { get; private set; }
		public StringSegment Barcode { get; private set; }
	}
}
