/*
 * Defines the exception thrown for a badly formatted barcode. It derives directly from
 * System.Exception and only passes its message and optional cause to the base constructors, so it
 * adds no state or behaviour of its own.
 */
namespace Selfscan.Barcodes
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The class is sealed, so a catch for this type never meets a subtype. It has no parameterless
    /// constructor, so every throw must supply a message.
    /// </summary>
    public sealed class BarcodeFormatException : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeFormatException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public BarcodeFormatException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeFormatException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">
        /// The exception that is the cause of the current exception,
        /// or a null reference (Nothing in Visual Basic) if no 
        /// inner exception is specified.
        /// </param>
        public BarcodeFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion
    }
}
