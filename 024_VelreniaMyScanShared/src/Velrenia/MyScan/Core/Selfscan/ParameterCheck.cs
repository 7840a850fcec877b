/*
 * Throws ArgumentNullException, named by valueName, when value is null. For a non-nullable value
 * type the check never fires.
 */
using System;

namespace Velrenia.MyScan.Core.Selfscan
{
    public static class ParameterCheck
    {
        public static void CheckNotNull<T>(T value, string valueName)
        {
            if (value == null) {
                throw new ArgumentNullException(valueName);
            }
        }
    }
}
