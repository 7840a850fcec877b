using System;
using System.Collections.Generic;

namespace VELRENIA.General
{
    /// <summary>
    /// A dictionary that can be kept in [Serializable] objects.
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public SerializableDictionary()
        {
        }

        public SerializableDictionary(IEqualityComparer<TKey> comparer)
            : base(comparer)
        {
        }
    }
}
