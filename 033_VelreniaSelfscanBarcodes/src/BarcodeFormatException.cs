using System;

namespace Velrenia.Selfscan.Barcodes
{
    /// <summary>
    /// Generic exception of invalid barcode specification
    /// </summary>
    public sealed class BarcodeFormatException : Exception
    {
        /// <summary>
        /// Constructor of BarcodeFormatException
        /// </summary>
        /// <param name="message">Exception message</param>
        public BarcodeFormatException(string message) : base(message)
        {
        }
        /// <summary>
        /// Constructor of BarcodeFormatException
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public BarcodeFormatException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
