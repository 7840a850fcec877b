using Velrenia.Selfscan.Barcodes.FieldPatterns;
using System;

namespace Selfscan.Barcodes.FieldPatterns
{
    /// <summary>
    /// Fixed number that must be found in scanned BarcodeField.
    /// </summary>
    internal sealed class FixedNumberPattern
        : IFieldPattern
    {
        /// <summary>
        /// Constructs new FixedNumberPattern
        /// </summary>
        /// <param name="fixedNumber">Fixed number that must be found in scanned BarcodeField.</param>
        public FixedNumberPattern(NumericString fixedNumber)
        {
            this.FixedNumber = fixedNumber.ToString();
        }

        /// <summary>
        /// Gets the value of this FixedNumberPattern
        /// </summary>
        public string FixedNumber { get; private set; }

        /// <summary>
        /// Gets if FixedNumberPattern is optional.
        /// </summary>
        public Boolean AllowOptional
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Checks if number in string equals the fixed number.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="output">Output string.</param>
        /// <returns>true, if input and output are equal, otherwise false.</returns>
        public Boolean IsMatch(string input, out string output)
        {
            if (input == null)
            {
                output = this.FixedNumber;
                return true;
            }
            NumericString number;
            if (!NumericString.TryCreate(input, out number))
            {
                output = null;
                return false;
            }
            if (!number.ToString().Equals(this.FixedNumber))
            {
                output = null;
                return false;
            }
            output = this.FixedNumber;
            return true;
        }
    }
}
