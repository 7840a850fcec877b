using Velrenia.Selfscan.Barcodes.FieldPatterns;
using System;

namespace Selfscan.Barcodes.FieldPatterns
{
    /// <summary>
    /// Pattern that has no specific pattern.
    /// </summary>
    internal sealed class NoPattern
        : IFieldPattern
    {
        /// <summary>
        /// Is pattern optional?
        /// </summary>
        public Boolean AllowOptional
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Checks if value input is matched, outputs scanned value by default.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="output">Output string.</param>
        public Boolean IsMatch(String input, out string output)
        {
            if (input == null)
            {
                output = null;
                return true;
            }
            output = input;
            return true;
        }
    }
}
