/*
 * Small helpers for barcode digits. They trim leading zeroes while keeping a single "0", compute
 * the mod-10 check digit with alternating weights 3 and 1 from the right, and turn character lists
 * into strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Selfscan.Barcodes
{
    public static class BarcodeUtil
    {
        public static string TrimLeadingZeroes(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            value = value.TrimStart('0');
            if (value == string.Empty)
            {
                // An all-zero input such as "000" returns "0", not an empty string; null or empty
                // input is returned as given.
                return "0";
            }
            return value;
        }

        /// <summary>
        /// Weights start at 3 on the rightmost digit and alternate with 1. For "03600029145" the
        /// sum is 58, and 10 - 8 gives check digit '2'. Any non-digit in the range returns false
        /// with '\0'.
        /// </summary>
        public static bool TryComputeCheckDigit(IList<char> barcodeCharacters, int start, int length, out char checkDigit)
        {
            int factor = 3;
            int sum = 0;
            for (int index = start + length - 1; index >= start; index--)
            {
                char chr = barcodeCharacters[index];
                if (!Char.IsDigit(chr))
                {
                    checkDigit = '\0';
                    return false;
                }

                sum += (chr - '0') * factor;
                factor = 4 - factor;
            }
            // A sum that is a multiple of ten gives '0' instead of 10.
            checkDigit = (char)(((sum % 10 == 0) ? 0 : 10 - (sum % 10)) + '0');
            return true;
        }

        internal static string CharactersToString(IList<char> characters)
        {
            char[] charArray = new char[characters.Count];
            characters.CopyTo(charArray, 0);
            return new string(charArray);
        }
    }
}
