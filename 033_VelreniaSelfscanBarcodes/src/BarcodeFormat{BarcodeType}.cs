/*
 * Binds format parsing to one concrete Barcode type, so parsed results are created with that
 * type's parameterless constructor. TryCreate goes through the reflective base TryCreate, so any
 * construction error yields false instead of an exception; ToString returns the original
 * representation.
 */
using Velrenia.Barcodes.Aim;

namespace Velrenia.Selfscan.Barcodes
{
	public sealed class BarcodeFormat<BarcodeType> : BarcodeFormat where BarcodeType : Barcode, new()
	{
		public BarcodeFormat(string representation) : base(typeof(BarcodeType), representation) {}
		protected override Barcode CreateBarcode()
		{
			return new BarcodeType();
		}
		public override string ToString()
		{
			return OriginalString;
		}
		public static bool TryCreate(string representation, out BarcodeFormat<BarcodeType> format)
		{
			BarcodeFormat barcodeFormat;
			if (!TryCreate(typeof(BarcodeType), representation, out barcodeFormat))
			{
				format = null;
				return false;
			}
			format = (BarcodeFormat<BarcodeType>)barcodeFormat;
			return true;
		}
	}
}
