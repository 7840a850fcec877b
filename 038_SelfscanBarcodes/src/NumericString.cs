using System;
using System.Collections.Generic;
using System.Globalization;

namespace Selfscan.Barcodes
{
    /// <summary>
    /// Object that represents a numeric string that can contain integer and fractional parts.
    /// </summary>
    public sealed class NumericString
        : IComparable<NumericString>
    {
        private readonly List<Char> integerPart;
        private readonly List<Char> fractionalPart;

        /// <summary>
        /// Constructs NumericString from specified number.
        /// </summary>
        /// <param name="number">Numeric value</param>
        public NumericString(Decimal number)
        {
            string[] values = number.ToString(CultureInfo.InvariantCulture).Split(new[] { '.' });
            this.integerPart = new List<Char>(values[0]);
            if (values.Length > 1)
            {
                this.fractionalPart = new List<Char>(values[1]);
            }
            else
            {
                this.fractionalPart = new List<Char>(0);
            }
            this.TrimExcess();
        }

        /// <summary>
        /// Constructs new NumericString from specified character list
        /// </summary>
        private NumericString(List<Char> integerPart, List<Char> fractionalPart)
        {
            this.integerPart = integerPart;
            this.fractionalPart = fractionalPart;
        }

        /// <summary>
        /// Tries to convert string of characters to NumericString.
        /// </summary>
        /// <param name="characters">Characters</param>
        /// <param name="numeric">NumericString</param>
        /// <returns>true, if convesion succeeds, otherwise false.</returns>
        public static Boolean TryCreate(IEnumerable<Char> characters, out NumericString numeric)
        {
            List<Char> integerPart = new List<Char>();
            List<Char> fractionalPart = new List<Char>();
            Boolean dotFound = false;

            foreach (Char character in characters)
            {
                if (character == '.')
                {
                    if (dotFound)
                    {
                        numeric = null;
                        return false;
                    }
                    dotFound = true;
                }
                else if (!Char.IsDigit(character))
                {
                    numeric = null;
                    return false;
                }
                else if (dotFound)
                {
                    fractionalPart.Add(character);
                }
                else
                {
                    integerPart.Add(character);
                }
            }

            numeric = new NumericString(integerPart, fractionalPart);
            numeric.TrimExcess();
            return true;
        }

        /// <summary>
        /// Compares two NumericString objects with each other.
        /// </summary>
        /// <param name="other">Other NumericString object to compare</param>
        /// <returns>Zero, if NumericStrings are equal.
        /// Negative integer, if NumericString is smaller than other NumericString.
        /// Positive integer, if NumericString is greater than other NumericString.</returns>
        public Int32 CompareTo(NumericString other)
        {
            int cmp = integerPart.Count.CompareTo(other.integerPart.Count);
            if (cmp != 0)
            {
                return cmp;
            }
            for (int i = 0; i < integerPart.Count; i++)
            {
                cmp = integerPart[i].CompareTo(other.integerPart[i]);
                if (cmp != 0)
                {
                    return cmp;
                }
            }
            int count = Math.Min(fractionalPart.Count, other.fractionalPart.Count);
            for (int i = 0; i < count; i++)
            {
                cmp = fractionalPart[i].CompareTo(other.fractionalPart[i]);
                if (cmp != 0)
                {
                    return cmp;
                }
            }
            return fractionalPart.Count.CompareTo(other.fractionalPart.Count);
        }

        /// <summary>
        /// Removes all unnecessary characters from list of integers and fractions.
        /// </summary>
        private void TrimExcess()
        {
            while (integerPart.Count > 0 && integerPart[0] == '0')
            {
                integerPart.RemoveAt(0);
            }
            for (int count = fractionalPart.Count - 1; count >= 0; count--)
            {
                if (fractionalPart[count] != '0')
                {
                    break;
                }
                fractionalPart.RemoveAt(count);
            }
        }

        /// <summary>
        /// Shifts decimal separator to the right.
        /// </summary>
        /// <param name="decimals">Count of decimals to shift.
        /// Positive values will shift decimal separator to the right and negative values to left.</param>
        public void DecimalShiftRight(Int32 decimals)
        {
            if (decimals == 0)
            {
                return;
            }
            else if (decimals > 0)
            {
                int shiftDecimals = Math.Min(decimals, integerPart.Count);
                if (shiftDecimals > 0)
                {
                    Int32 offset = integerPart.Count - shiftDecimals;
                    var shifted = new Char[shiftDecimals];
                    integerPart.CopyTo(offset, shifted, 0, shiftDecimals);
                    integerPart.RemoveRange(offset, shiftDecimals);
                    fractionalPart.InsertRange(0, shifted);
                    decimals -= shiftDecimals;
                }
                if (decimals > 0)
                {
                    fractionalPart.InsertRange(0, CreateZeroes(decimals));
                }
            }
            else
            {
                decimals = -decimals;
                int shiftDecimals = Math.Min(decimals, fractionalPart.Count);
                if (shiftDecimals > 0)
                {
                    var shifted = new Char[shiftDecimals];
                    fractionalPart.CopyTo(0, shifted, 0, shiftDecimals);
                    fractionalPart.RemoveRange(0, shiftDecimals);
                    integerPart.AddRange(shifted);
                    decimals -= shiftDecimals;
                }
                if (decimals > 0)
                {
                    integerPart.AddRange(CreateZeroes(decimals));
                }
            }
            this.TrimExcess();
        }

        /// <summary>
        /// Creates a sequence of zeros.
        /// </summary>
        private static IEnumerable<Char> CreateZeroes(Int32 amount)
        {
            var sb = new System.Text.StringBuilder(amount);
            sb.Append('0', amount);
            return sb.ToString();
        }

        /// <summary>
        /// Creates a string from the NumericString.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            if (integerPart.Count > 0)
            {
                sb.Append(integerPart.ToArray());
            }
            else
            {
                sb.Append('0');
            }
            if (fractionalPart.Count > 0)
            {
                sb.Append('.');
                sb.Append(fractionalPart.ToArray());
            }
            return sb.ToString();
        }
    }
}
