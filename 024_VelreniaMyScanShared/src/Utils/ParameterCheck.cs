/*
 * Throws ArgumentNullException, named after the parameter, for null references and for strings
 * that are null, empty or only whitespace, so "  " fails the same way as null.
 */
using System;

namespace Velrenia.MyScan.Shared.Utils
{
    public class ParameterCheck
    {
        public static void CheckNotNull<T>(T value, string valueName)
        {
            if (value == null)
                throw new ArgumentNullException(valueName);
        }

        public static void CheckStringNotEmpty(string value, string valueName)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new ArgumentNullException(valueName);
        }
    }
}
