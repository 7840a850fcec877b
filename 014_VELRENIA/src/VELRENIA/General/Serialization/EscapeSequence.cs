/*
 * Works on strings: escapes special characters inside parts, then joins the parts with a separator
 * or ends each with a terminator. Splitting breaks only at separators preceded by an even run of
 * escape characters. The escape character always escapes itself, which keeps that even/odd count
 * reliable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VELRENIA.General.Serialization {
    public static class EscapeSequence {
        /// <summary>
        /// Inserts the escape character before each occurrence of itself or any special character.
        /// lLastPosition is set to the special character's own index so it is copied with the next
        /// segment. Example: escaping a;b with ';' appends "a", then the backslash, then ";b".
        /// </summary>
        public static string Escape(string nTarget, char nEscapeCharacter,
            params char[] nSpecialCharacters) {
            StringBuilder lReturn = new StringBuilder();
            char[] lCharsToEscape = new char[nSpecialCharacters.Length + 1];
            lCharsToEscape[0] = nEscapeCharacter;
            Array.Copy(nSpecialCharacters, 0, lCharsToEscape, 1, nSpecialCharacters.Length);
            int lLastPosition = 0;
            for (int i = nTarget.IndexOfAny(lCharsToEscape); i > -1; i = nTarget.IndexOfAny(lCharsToEscape, i + 1)) {
                lReturn.Append(nTarget.Substring(lLastPosition, i - lLastPosition));
                lReturn.Append(nEscapeCharacter);
                lLastPosition = i;
            }
            lReturn.Append(nTarget.Substring(lLastPosition, nTarget.Length - lLastPosition));
            return lReturn.ToString();
        }

        public static string Unescape(string nTarget, char nEscapeCharacter) {
            StringBuilder lReturn = new StringBuilder();
            int lLastPosition = 0;
            // Drops each escape character and keeps the character after it. The search resumes two
            // past the escape, so an escaped escape stays literal: a pair of backslashes becomes
            // one.
            for (int i = nTarget.IndexOf(nEscapeCharacter); i > -1; i = nTarget.IndexOf(nEscapeCharacter, i + 2)) {
                lReturn.Append(nTarget.Substring(lLastPosition, i - lLastPosition));
                lLastPosition = i + 1;
            }
            lReturn.Append(nTarget.Substring(lLastPosition, nTarget.Length - lLastPosition));
            return lReturn.ToString();
        }

        public static string EscapeJoin(string[] nParts, char nSeparatorCharacter,
            char nEscapeCharacter, params char[] nSpecialCharacters) {
            char[] lCharsToEscape = new char[nSpecialCharacters.Length + 1];
            // The separator is added to the escaped characters, so it never appears unescaped
            // inside a part.
            lCharsToEscape[0] = nSeparatorCharacter;
            Array.Copy(nSpecialCharacters, 0, lCharsToEscape, 1, nSpecialCharacters.Length);
            string[] lPartsToJoin = new string[nParts.Length];
            for(int i = 0; i < nParts.Length; i++)
            {
                lPartsToJoin[i] = Escape(nParts[i], nEscapeCharacter, lCharsToEscape);
            }
            return string.Join(nSeparatorCharacter.ToString(), lPartsToJoin);
        }

        public static string EscapeChain(string[] nParts, char nTerminatorCharacter,
            char nEscapeCharacter, params char[] nSpecialCharacters) {
            // Like EscapeJoin, but the terminator also follows the last part; no parts gives an
            // empty string instead of a lone terminator.
            if (nParts.Length == 0) return "";
            return EscapeJoin(nParts, nTerminatorCharacter, nEscapeCharacter, nSpecialCharacters) + nTerminatorCharacter;
        }

        public static string[] SplitUnescape(string nJoined, char nSeparatorCharacter, char nEscapeCharacter) {
            string lRemainder;
            // A separator is appended so that the last part is terminated and returned rather than
            // left as the remainder.
            return UnchainUnescapeWithRemainder(nJoined + nSeparatorCharacter, nSeparatorCharacter, nEscapeCharacter,
                out lRemainder);
        }

        public static string[] UnchainUnescape(string nChained, char nTerminatorCharacter, char nEscapeCharacter) {
            string lRemainder;
            return UnchainUnescapeWithRemainder(nChained, nTerminatorCharacter, nEscapeCharacter, out lRemainder);
        }

        public static string[] UnchainUnescapeWithRemainder(string nChained, char nTerminatorCharacter,
            char nEscapeCharacter, out string nRemainder) {
            List<string> lStrings = new List<string>();
            int lLastPosition = 0;
            // For each terminator, counts the escape characters directly before it; an odd count
            // means the terminator was escaped and belongs to the text. Example: in a\;b;c, the
            // first ';' has one backslash and is skipped, the second has none, so "a;b" is
            // returned and "c" is the remainder.
            for (int i = nChained.IndexOf(nTerminatorCharacter); i > -1; i = nChained.IndexOf(nTerminatorCharacter, i + 1)) {
                int lBackslashCount = 0;
                for (int j = i - 1; j >= 0; j--) {
                    if (!nChained[j].Equals(nEscapeCharacter)) break;
                    lBackslashCount++;
                }
                if (lBackslashCount % 2 == 0) {
                    lStrings.Add(Unescape(nChained.Substring(lLastPosition, i - lLastPosition), nEscapeCharacter));
                    lLastPosition = i + 1;
                }
            }
            nRemainder = nChained.Substring(lLastPosition);
            return lStrings.ToArray();
        }
    }
}
