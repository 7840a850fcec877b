/*
 * Extension methods that compare objects property by property, hash them in line with that
 * comparison, and collect the members marked with a configuration attribute. The comparison and
 * the hash read values through ReflectionCache<T>, so each distinct T pays for delegate
 * compilation once and later calls only invoke cached getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;


namespace VELRENIA.General
{
    public static class SimpleObjectFunctions
    {
        /// <summary>
        /// An obj that is not a T becomes null through as, so the result is false.
        /// </summary>
        public static bool CompareProperties<T>(this T me, object obj) where T : class 
        {
            T other = obj as T;
            return CompareProperties(me, other);
        }

        /// <summary>
        /// Returns true only when every cached property matches, and null equals only null.
        /// Collections first compare counts. Dictionaries then need each key present with an Equals
        /// value. Lists only need each element contained in the other, so order and repetition are
        /// ignored and [1, 1, 2] equals [1, 2, 2]. Other collections and plain values use Equals.
        /// </summary>
        public static bool CompareProperties<T>(this T me, T other) where T : class
        {
            if (other == null)
                return false;

            foreach (var kvp in ReflectionCache<T>.HashProperties)
            {
                PropertyInfo prop;
                // if not valid property return false;
                if (!ReflectionCache<T>.HashProperties.TryGetValue(kvp.Key, out prop))
                    return false;

                if (prop != null && prop.CanRead)
                {
                    // HashProperties keys are upper-cased, but GetterList ignores case, so the
                    // same key finds the getter.
                    var firstValue = ReflectionCache<T>.GetterList[kvp.Key](me);
                    var secondValue = ReflectionCache<T>.GetterList[kvp.Key](other);

                    if (firstValue == null && secondValue == null)
                        continue;

                    if (firstValue != null && secondValue == null)
                        return false;

                    if (firstValue == null && secondValue != null)
                        return false;

                    if (firstValue is System.Collections.ICollection)
                    {
                        if (((System.Collections.ICollection)firstValue).Count != ((System.Collections.ICollection)secondValue).Count)
                            return false;

                        if (firstValue is System.Collections.IDictionary)
                        {
                            var first = firstValue as System.Collections.IDictionary;
                            var second = secondValue as System.Collections.IDictionary;
                            foreach (var key in first.Keys)
                            {
                                if (!second.Contains(key))
                                    return false;

                                var firstAgain = first[key];
                                var secondAgain = second[key];
                                if (!firstAgain.Equals(secondAgain))
                                    return false;
                            }
                        }
                        else if (firstValue is System.Collections.IList)
                        {
                            var first = firstValue as System.Collections.IList;
                            var second = secondValue as System.Collections.IList;
                            foreach (var entry in first)
                            {
                                if (!second.Contains(entry))
                                    return false;
                            }
                        }
                        else if (!firstValue.Equals(secondValue))
                            return false;
                    }
                    else
                    {
                        if (!firstValue.Equals(secondValue))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Starts at 13 and, for each non-null property, sets hash to 8 * hash + code. Codes 5 and
        /// 2 give 8 * 13 + 5 = 109, then 8 * 109 + 2 = 874. A collection adds only its Count, which
        /// stays consistent with CompareProperties ignoring element order. The arithmetic wraps on
        /// overflow in the default unchecked context.
        /// </summary>
        public static int GetHashCodeOfProperties<T>(this T me)
        {
            var hash = 13;

            foreach (var kvp in ReflectionCache<T>.HashProperties)
            {
                PropertyInfo prop;
                bool foundItem = ReflectionCache<T>.HashProperties.TryGetValue(kvp.Key, out prop);

                if (foundItem && prop != null && prop.CanRead)
                {
                    var firstValue = ReflectionCache<T>.GetterList[kvp.Key](me);
                    if (firstValue != null)
                    {
                        var hashcode = firstValue is System.Collections.ICollection
                            ? ((System.Collections.ICollection)firstValue).Count
                            : firstValue.GetHashCode();
                        hash += (hash*7 + hashcode);
                    }
                }
            }
            return hash;
        }

        /// <summary>
        /// Searches instance and static members, public and non-public, along with public and
        /// protected static members of base types. Each member is keyed, ignoring case, by the Name
        /// of every TAttribute found on it, and a later member with the same Name replaces the
        /// earlier one.
        /// </summary>
        public static Dictionary<string, MemberInfo> GetAttributeMemberInfo<TAttribute>(this object obj)
            where TAttribute : ConfigurableAttribute
        {
            var memberInfo = new Dictionary<string, MemberInfo>(StringComparer.OrdinalIgnoreCase);
            var members = obj.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static |
                                                   BindingFlags.FlattenHierarchy | BindingFlags.NonPublic);

            foreach (var memberInfo1 in members)
            {
                var attributes = memberInfo1.GetCustomAttributes(typeof(TAttribute), true);
                foreach (TAttribute member in attributes)
                {
                    memberInfo[member.Name] = memberInfo1;
                }
            }
            return memberInfo;
        }
    }
}
