using Velrenia.Selfscan.Barcodes.FieldPatterns;
using System;

namespace Selfscan.Barcodes.FieldPatterns
{
    /// <summary>
    /// Value with wildcards. Valid characters are question mark (?) and asterisk (*).
    /// Asterisk will be wildcard for zero or more of any character, whereas question mark
    /// will be wildcard for only one character.
    /// </summary>
    internal sealed class WildcardPattern : IFieldPattern
    {
        /// <summary>
        /// Creates new Wildcard pattern.
        /// </summary>
        /// <param name="pattern">Pattern.</param>
        public WildcardPattern(string pattern)
        {
            this.Pattern = pattern;
        }

        /// <summary>
        /// Gets the pattern string.
        /// </summary>
        public string Pattern { get; private set; }

        /// <summary>
        /// Is pattern optional?
        /// </summary>
        public Boolean AllowOptional
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if value input is matched and valid.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="output">Output string.</param>
        /// <returns>true if value in string is valid and matches the pattern, otherwise false.</returns>
        public Boolean IsMatch(string input, out string output)
        {
            if (input == null)
            {
                output = null;
                return false;
            }
            if (!Wildcards.IsMatch(input, this.Pattern))
            {
                output = null;
                return false;
            }
            output = input;
            return true;
        }
    }
}
