namespace Selfscan.Barcodes
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Exception that is thrown when barcode cannot be parsed.
    /// </summary>
    public sealed class BarcodeParseException : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeParseException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public BarcodeParseException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeParseException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception,
        /// or a null reference (Nothing in Visual Basic) if no 
        /// inner exception is specified.
        /// </param>
        public BarcodeParseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion
    }
}
