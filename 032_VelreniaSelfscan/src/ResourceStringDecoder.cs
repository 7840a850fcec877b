/*
 * Stand-in for the shipped build's string hiding (see README, "Hidden strings"): the hidden strings
 * are not part of this build, and nothing here decodes them. Each id comes back as its own text, so
 * the Replace and GetValueOrDefault calls that use these strings pass through unchanged.
 */
using System.Globalization;

namespace Velrenia.Selfscan
{
    internal static class ResourceStringDecoder
    {
        /// <summary>
        /// Returns the id as text; no string is decoded.
        /// </summary>
        public static string DecodeString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
