/*
 * Equality comparer for string lists that compares elements case-insensitively under the current
 * culture, with a hash that ignores element order and repeats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using VELRENIA.General.Extensions;

namespace VELRENIA.General.Comparers
{
    public class SortedStringListComparer : IEqualityComparer<List<String>>
    {
        public bool Equals(List<string> first, List<string> second)
        {
            if (Object.ReferenceEquals(first, second)) // same reference => same object (or both nulls)
            {
                return true;
            }

            if (((Object)first == null) || ((Object)second == null)) //one is null => object not equals
            {
                return false;
            }

            if (first.Count != second.Count)
            {
                return false;
            }

            // Lists that reach this point are non-null and equal in length, and the element check
            // is left to CompareSequences.
            return first.CompareSequences(second, StringComparer.CurrentCultureIgnoreCase);
        }

        public int GetHashCode(List<string> x)
        {
            int hash = 0;
            // Distinct before the XOR drops repeated hashes, and null items hash to 0. For
            // example, ["a","A","b"] and ["B","a"] hash alike. A null list throws from Select.
            foreach (int h in x.Select(s => s == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(s)).Distinct())
            {
                hash ^= h;
            }
            return hash;
        }
    }
}
