/*
 * BarcodeFormat.TryParse catches this during referrer evaluation and reports no match.
 */
using System;

namespace Velrenia.Selfscan.Barcodes
{
	internal sealed class InvalidChecksumException : Exception
	{
		public InvalidChecksumException(string message) : base(message) {}
	}
}
