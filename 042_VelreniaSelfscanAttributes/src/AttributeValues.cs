using System.Collections.Generic;
using Selfscan.Attributes;

namespace Velrenia.Selfscan.Attributes
{
    /// <summary>
    /// The values of one attribute, in their text form; the value read is the last one.
    /// </summary>
    public sealed class AttributeValues : List<string>
    {
        public AttributeValues()
        {
        }

        public AttributeValues(IEnumerable<string> values) : base(values)
        {
        }

        public static implicit operator AttributeValues(string value)
        {
            return new AttributeValues(new[] { value });
        }

        /// <summary>
        /// Gets the values that are of the given type.
        /// </summary>
        public IEnumerable<T> GetValues<T>()
        {
            foreach (string value in this)
            {
                object converted;
                if (AttributeFormatter.TryDeserializeAttribute(value, typeof(T), out converted))
                {
                    yield return (T)converted;
                }
            }
        }

        public T GetValueOrDefault<T>(T defaultValue)
        {
            object converted;
            return Count > 0 && AttributeFormatter.TryDeserializeAttribute(this[Count - 1], typeof(T), out converted) ? (T)converted : defaultValue;
        }

        /// <summary>
        /// Replaces the values with the given value.
        /// </summary>
        public void SetValue<T>(T value)
        {
            Clear();
            Add(AttributeFormatter.SerializeAttribute(value));
        }
    }
}
