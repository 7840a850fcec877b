using Velrenia.Selfscan.Barcodes.FieldPatterns;
using System;

namespace Selfscan.Barcodes.FieldPatterns
{
    /// <summary>
    /// Fixed value that must be found in scanned BarcodeField.
    /// </summary>
    internal sealed class FixedValuePattern : IFieldPattern
    {
        /// <summary>
        /// Constructs new FixedValuePattern
        /// </summary>
        /// <param name="fixedValue">Value</param>
        public FixedValuePattern(string fixedValue)
        {
            this.FixedValue = fixedValue;
        }

        /// <summary>
        /// Gets the value of this FixedValuePattern
        /// </summary>
        public string FixedValue { get; private set; }

        /// <summary>
        /// Gets if FixedValuePattern is optional.
        /// </summary>
        public Boolean AllowOptional
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Checks if value in string equals the fixed value.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="output">Output string.</param>
        /// <returns>true, if input and output are equal, otherwise false.</returns>
        public Boolean IsMatch(string input, out string output)
        {
            if (input == null)
            {
                output = this.FixedValue;
                return true;
            }
            if (!input.ToString().Equals(this.FixedValue))
            {
                output = null;
                return false;
            }
            output = this.FixedValue;
            return true;
        }
    }
}
