using System;

namespace Selfscan.Barcodes.FieldPatterns
{
    /// <summary>
    /// Wildcard pattern.
    /// </summary>
    public static class Wildcards
    {
        /// <summary>
        /// Evaluates the specified input if it is matched with the specified wildcard pattern.
        /// Question mark (?) will evaluate to any single character
        /// while asterisk (*) evaluates to any number of character (0 or many).
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="pattern">Wildcard pattern.</param>
        /// <returns>true, if input is matched with pattern, otherwise false.</returns>
        public static bool IsMatch(String input, String pattern)
        {
            return IsMatch(input, pattern, StringComparison.Ordinal);
        }

        /// <summary>
        /// Evaluates the specified input if it is matched with the specified wildcard pattern.
        /// Question mark (?) will evaluate to any single character
        /// while asterisk (*) evaluates to any number of character (0 or many).
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="pattern">Wildcard pattern.</param>
        /// <param name="comparison">Comparison type.</param>
        /// <returns>true, if input is matched with pattern, otherwise false.</returns>
        public static bool IsMatch(String input, String pattern, StringComparison comparison)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }
            int currentAsteriskIndex = pattern.IndexOf('*');
            if (currentAsteriskIndex < 0)
            {
                return IsMatchSimple(input, pattern, comparison);
            }
            if (currentAsteriskIndex > 0)
            {
                if (input.Length < currentAsteriskIndex || !IsMatchSimple(input.Substring(0, currentAsteriskIndex), pattern.Substring(0, currentAsteriskIndex), comparison))
                {
                    return false;
                }
                input = input.Substring(currentAsteriskIndex);
                pattern = pattern.Substring(currentAsteriskIndex);
            }
            pattern = pattern.Substring(1);
            int nonAsteriskCount = 0;
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] != '*')
                {
                    nonAsteriskCount++;
                }
            }
            for (int i = input.Length - nonAsteriskCount; i >= 0; i--)
            {
                if (IsMatch(input.Substring(i), pattern, comparison))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Evaluates the specified input if it is matched with the specified wildcard pattern.
        /// Pattern does not contain asterisk.
        /// </summary>
        /// <param name="input">Input string.</param>
        /// <param name="pattern">Wildcard pattern.</param>
        /// <param name="comparisonType">Comparison type.</param>
        /// <returns>true, if input is matched with pattern, otherwise false.</returns>
        private static bool IsMatchSimple(String input, String pattern, StringComparison comparisonType)
        {
            if (input.Length != pattern.Length)
            {
                return false;
            }
            Char[] inputChars = input.ToCharArray();
            for (int i = pattern.IndexOf('?'); i >= 0; i = pattern.IndexOf('?', i + 1))
            {
                inputChars[i] = '?';
            }
            return new String(inputChars).Equals(pattern, comparisonType);
        }
    }
}
