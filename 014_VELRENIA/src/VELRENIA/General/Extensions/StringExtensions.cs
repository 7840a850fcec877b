/*
 * String helpers as stateless extension methods. They cover a sequence replacement, a fixed-width
 * banner line builder, a scanner that lists @-parameter names in SQL text while skipping quoted
 * strings and double-@ names, a null-aware whitespace test and an ordered sequence comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.General.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Null passes through as null. Otherwise every occurrence of the literal sequence becomes
        /// "~~", and text without it comes back unchanged.
        /// </summary>
        public static string ReplaceSpecialVELRENIA(this string input)
        {
            if (input == null)
            {
                return null;
            }
            return input.Replace("&amp;#13;&amp;#10;", "~~");
        }

        /// <summary>
        /// Builds four splitter chars, a space, the input and a space, then pads with splitter
        /// chars to 87 characters. Example: "Items" with '-' gives "---- Items " (11 chars) plus 76
        /// dashes. Null or empty input gives 87 splitter chars. Input of 81 or more chars comes
        /// back framed but neither padded nor cut.
        /// </summary>
        public static string CreateSplitter(this string input, char nSplitter)
        {
            string str = "";
            if (!string.IsNullOrEmpty(input))
            {
                str = new string(nSplitter, 4) + " " + input + " ";
            }
            var num = 87 - str.Length;
            if (num > 0)
            {
                str = str + new string(nSplitter, num);
            }
            return (str);
        }

        /// <summary>
        /// Parses the parameter names from a raw SQL query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns></returns>
        public static string[] GetParameterNames(this string query)
        {
            // Null or empty input returns null rather than an empty array, so callers must check
            // for null.
            if (string.IsNullOrEmpty(query))
            {
                return null;
            }

            List<string> list = new List<string>();
            // Remember if we are in a SQL quoted string
            char learningSqlQuote = '\0';
            // These characters are chars that can quote a string
            char[] charArray = new char[] { '`', '\'', '"' };
            // Single pass over the text. While learningSqlQuote holds a quote char, every char is
            // ignored until that same char reappears, so '@x' inside a quoted string is not
            // reported.
            for (int i = 0; i < query.Length; i++)
            {
                char ch = query[i];
                if (learningSqlQuote == '\0')
                {
                    if (Array.IndexOf<char>(charArray, ch) > -1)
                    {
                        learningSqlQuote = ch;
                    }
                    else if (ch == '@')
                    {
                        // A double '@' is consumed as a pair, and the loop increment then moves
                        // past the second one, so @@ROWCOUNT is not reported.
                        if (((query.Length > (i + 1)) && (query[i + 1] == '@')))
                        {
                            i += 1;
                        }
                        else
                        {
                            // Collects letters, digits and underscores after '@' and stops at the
                            // first other char. Example: "WHERE a=@id AND b=@name_2" gives ["id",
                            // "name_2"]. An '@' with no such char after it adds an empty name.
                            string item = "";
                            i += 1;
                            while (i < query.Length)
                            {
                                ch = query[i];
                                if (!(char.IsLetterOrDigit(ch) || (ch == '_')))
                                {
                                    break;
                                }
                                item = item + ch.ToString();
                                i += 1;
                            }
                            list.Add(item);
                        }
                    }
                }
                else if (ch == learningSqlQuote)
                {
                    learningSqlQuote = '\0';
                }
            }

            // Names appear in order of appearance, and duplicates are kept: "@id OR @id" gives
            // "id" twice.
            return list.ToArray();
        }

        /// <summary>
        /// Indicates whether a specified string is null, empty, or consists only of white-space characters.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            // Null counts as blank. An empty string also returns true because the loop never runs,
            // and so does "  \t".
            if (value == null)
            {
                return true;
            }

            for (int i = 0; i < value.Length; i++)
            {
                if (!char.IsWhiteSpace(value[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tells whether two string sequences hold equal strings in the same order.
        /// </summary>
        public static bool CompareSequences(this IEnumerable<string> first, IEnumerable<string> second, IEqualityComparer<string> comparer)
        {
            // Compares pair by pair with the given comparer, so order matters and different
            // lengths give false. A null comparer falls back to default string equality; a null
            // sequence makes SequenceEqual throw ArgumentNullException.
            return first.SequenceEqual(second, comparer);
        }
    }
}
