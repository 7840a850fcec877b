using System;

namespace Velrenia.BarcodeScanner
{
    /// <summary>
    /// Exception indicating that a barcode scanner exception has occurred.
    /// </summary>
    public sealed class BarcodeScannerException : Exception
    {
        /// <summary>
        /// Construct a new exception instance with the given message.
        /// </summary>
        /// <param name="message">The message.</param>
        public BarcodeScannerException(string message) : base(message) { }
    }
}
