/*
 * Provides backslash-style escaping for building and splitting delimited text. Escape puts the
 * escape character before every escape or special character, and Unescape removes one escape
 * character and keeps the character after it; EscapeJoin and EscapeChain use Escape to build
 * separator-joined or terminator-ended lists. UnchainUnescapeWithRemainder reverses them by
 * treating a terminator as real only after an even run of escape characters and then unescaping
 * each part, with SplitUnescape and UnchainUnescape as wrappers over it. Nothing is stored between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Velrenia.ParameterIdentification.TextHelpers
{
    public static class EscapeSequence
    {
        /// <summary>
        /// Puts the escape character before each escape or listed special character; e.g.
        /// Escape("a;b\", '\', ';') gives a\;b\\.
        /// </summary>
        public static string Escape(string target, char escapeCharacter, params char[] specialCharacters)
        {
            var result = new StringBuilder();
            var searchFor = new char[specialCharacters.Length + 1];
            searchFor[0] = escapeCharacter;
            Array.Copy(specialCharacters, 0, searchFor, 1, specialCharacters.Length);

            int start = 0;
            for (int nextSpecial = target.IndexOfAny(searchFor);
                nextSpecial > -1;
                nextSpecial = target.IndexOfAny(searchFor, nextSpecial + 1))
            {
                result.Append(target.Substring(start, nextSpecial - start));
                result.Append(escapeCharacter);
                // start points at the special character itself, so it is copied with the next
                // chunk, right after its escape.
                start = nextSpecial;
            }
            result.Append(target.Substring(start, target.Length - start));

            return result.ToString();
        }


        /// <summary>
        /// Drops each escape character and keeps the one after it literally; resuming the search
        /// two positions later stops an escaped escape from being read as a new one, so a\\b\;
        /// becomes a\b;. A lone escape as the last character makes the next search start past the
        /// end and throw.
        /// </summary>
        public static string Unescape(string target, char escapeCharacter)
        {
            var result = new StringBuilder();
            int start = 0;

            for (int nextSpecial = target.IndexOf(escapeCharacter);
                nextSpecial > -1;
                nextSpecial = target.IndexOf(escapeCharacter, nextSpecial + 2))
            {
                result.Append(target.Substring(start, nextSpecial - start));
                start = nextSpecial + 1;
            }
            result.Append(target.Substring(start, target.Length - start));

            return result.ToString();
        }



        public static string EscapeJoin(string[] parts, char separatorCharacter, char escapeCharacter, params char[] specialCharacters)
        {
            var searchFor = new char[specialCharacters.Length + 1];
            // The separator joins the specials so it is always escaped inside parts.
            searchFor[0] = separatorCharacter;
            Array.Copy(specialCharacters, 0, searchFor, 1, specialCharacters.Length);

            var escapedParts = new string[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                escapedParts[i] = Escape(parts[i], escapeCharacter, searchFor);
            }

            return String.Join(separatorCharacter.ToString(), escapedParts);
        }


        public static string EscapeChain(string[] parts, char terminatorCharacter, char escapeCharacter, params char[] specialCharacters)
        {
            // Without this check, no parts would give a lone terminator, which reads back as one
            // empty part.
            if (parts.Length == 0)
            {
                return "";
            }
            return EscapeJoin(parts, terminatorCharacter, escapeCharacter, specialCharacters) + terminatorCharacter;
        }


        public static string[] SplitUnescape(string joined, char separatorCharacter, char escapeCharacter)
        {
            // Appending one separator terminates the last part, so "a;b" reads as ["a","b"] and ""
            // as one empty part.
            return UnchainUnescapeWithRemainder(
                joined + separatorCharacter,
                separatorCharacter,
                escapeCharacter,
                out var _);
        }

        public static string[] UnchainUnescape(string chained, char terminatorCharacter, char escapeCharacter)
        {
            // Text after the last unescaped terminator is dropped.
            return UnchainUnescapeWithRemainder(
                chained,
                terminatorCharacter,
                escapeCharacter,
                out var _);
        }

        public static string[] UnchainUnescapeWithRemainder(
            string chained,
            char terminatorCharacter,
            char escapeCharacter,
            out string reminder)
        {
            var results = new List<string>();
            var start = 0;

            // search for unescaped terminator characters
            for (var nextSpecial = chained.IndexOf(terminatorCharacter);
                nextSpecial > -1;
                nextSpecial = chained.IndexOf(terminatorCharacter, nextSpecial + 1))
            {
                // count escape characters, if there is a even number we ignore the search char
                var escapeCharacterCounter = 0;
                // Counts the escape characters directly before the terminator, stopping at the
                // first other character.
                for (var j = nextSpecial - 1; j >= 0; j--)
                {
                    if (!chained[j].Equals(escapeCharacter))
                    {
                        break;
                    }
                    escapeCharacterCounter++;
                }

                // An even count means the escapes pair up among themselves, so the terminator is
                // real: in a\;b;c the first ';' follows one backslash and is skipped, giving
                // ["a;b"] with remainder "c".
                if (escapeCharacterCounter % 2 == 0)
                {
                    results.Add(Unescape(chained.Substring(start, nextSpecial - start), escapeCharacter));
                    start = nextSpecial + 1;
                }
            }
            reminder = chained.Substring(start);

            return results.ToArray();
        }
    }
}
