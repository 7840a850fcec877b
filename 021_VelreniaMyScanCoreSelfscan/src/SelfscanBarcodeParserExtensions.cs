/*
 * Registers each format string in a list with a barcode parser under one barcode type, and does
 * nothing for a null list.
 */
using Velrenia.Selfscan.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan
{
	using BarcodeParser = global::Velrenia.Selfscan.Barcodes.BarcodeParser;

	internal static class SelfscanBarcodeParserExtensions
	{
		public static void AddAllFormats<BarcodeType>(this BarcodeParser subject, params string[] formats)
			where BarcodeType : Barcode, new()
		{
			if (formats == null)
			{
				return;
			}

			foreach (var format in formats)
			{
				subject.AddFormat<BarcodeType>(format);
			}
		}
	}
}
