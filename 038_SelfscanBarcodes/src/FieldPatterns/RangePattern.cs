using Velrenia.Selfscan.Barcodes.FieldPatterns;
using System;

namespace Selfscan.Barcodes.FieldPatterns
{
    /// <summary>
    /// IFieldPattern that is valid from Min to Max value, both including.
    /// </summary>
    internal sealed class RangePattern : IFieldPattern
    {
        /// <summary>
        /// Creates new RangePattern.
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value, both including.</param>
        public RangePattern(NumericString min, NumericString max)
        {
            if (min.CompareTo(max) > 0)
            {
                throw new BarcodeFormatException("Range minimum value is larger than range maximum value");
            }
            this.Min = min;
            this.Max = max;
        }

        public NumericString Min { get; private set; }

        public NumericString Max { get; private set; }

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
        /// Checks if value in string is valid.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="output">Output string.</param>
        /// <returns>true, if value in string is valid, otherwise false.</returns>
        public Boolean IsMatch(string input, out string output)
        {
            if (input == null)
            {
                output = null;
                return false;
            }
            NumericString value;
            if (!NumericString.TryCreate(input, out value))
            {
                output = null;
                return false;
            }
            if (value.CompareTo(this.Min) < 0)
            {
                output = null;
                return false;
            }
            if (value.CompareTo(this.Max) > 0)
            {
                output = null;
                return false;
            }
            output = value.ToString();
            return true;
        }
    }
}
