/*
 * Matches text against a pattern where '*' stands for any run of characters, including none, and
 * '?' for exactly one character. The part before the first '*' is compared at fixed length, and
 * the rest of the pattern is then tried recursively against every long enough suffix of the input.
 */
using System;

namespace VELRENIA.Text
{
    public static class Wildcards
    {
        public static bool IsMatch(string input, string pattern)
        {
            return IsMatch(input, pattern, StringComparison.Ordinal);
        }

        public static bool IsMatch(string input, string pattern, StringComparison comparison)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }

            int index = pattern.IndexOf('*');

            if (index < 0)
            {
                return IsMatchSimple(input, pattern, comparison);
            }

            if (index > 0)
            {
                if (input.Length < index)
                {
                    return false;
                }
                if (!IsMatchSimple(input.Substring(0, index), pattern.Substring(0, index), comparison))
                {
                    return false;
                }
                input = input.Substring(index);
                pattern = pattern.Substring(index);
            }

            pattern = pattern.Substring(1);
            // length counts the non-'*' characters left, the fewest input characters the rest can
            // match, so shorter suffixes are never tried.
            int length = 0;
            for (int x = 0; x < pattern.Length; x++)
            {
                if (pattern[x] != '*')
                {
                    length++;
                }
            }
            // Example: input abcde with pattern a*d? matches prefix a, leaves bcde and d? with
            // length 2, and the first suffix tried, de, matches. An empty rest from a trailing '*'
            // matches the empty suffix, so a trailing '*' accepts anything.
            for (int position = input.Length - length; position >= 0; position--)
            {
                if (IsMatch(input.Substring(position), pattern, comparison))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the input characters at each '?' position with '?', so those positions compare
        /// equal and every other character goes through the chosen StringComparison.
        /// </summary>
        private static bool IsMatchSimple(string input, string pattern, StringComparison comparisonType)
        {
            if (input.Length != pattern.Length)
            {
                return false;
            }

            char[] chars = input.ToCharArray();
            int index = pattern.IndexOf('?');
            while (index >= 0)
            {
                chars[index] = '?';
                index = pattern.IndexOf('?', index + 1);
            }

            return new string(chars).Equals(pattern, comparisonType);
        }
    }
}
