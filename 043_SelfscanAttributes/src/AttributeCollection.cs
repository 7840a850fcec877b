using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Selfscan.Attributes
{
    /// <summary>
    /// Named attributes, each with one or more values kept in the text form that
    /// <see cref="AttributeFormatter"/> gives. Names ignore case. A name without values is no
    /// attribute; where a name holds several values, the value read is the last one added.
    /// </summary>
    public class AttributeCollection : IEnumerable<KeyValuePair<string, IList<string>>>
    {
        private readonly Dictionary<string, IList<string>> attributeValues = new Dictionary<string, IList<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets the values of an attribute; values added to the list belong to the attribute.
        /// </summary>
        /// <param name="name">The attribute name.</param>
        public IList<string> this[string name]
        {
            get
            {
                IList<string> values;
                if (!this.attributeValues.TryGetValue(name, out values))
                {
                    values = this.CreateValues();
                    this.attributeValues[name] = values;
                }
                return values;
            }
        }

        /// <summary>
        /// Gets the names of the attributes.
        /// </summary>
        public IEnumerable<string> Keys
        {
            get { return this.Select(attribute => attribute.Key).ToList(); }
        }

        /// <summary>
        /// Gets the number of attributes.
        /// </summary>
        public int Count
        {
            get { return this.attributeValues.Values.Count(values => values.Count > 0); }
        }

        public bool ContainsKey(string name)
        {
            IList<string> values;
            return this.attributeValues.TryGetValue(name, out values) && values.Count > 0;
        }

        /// <summary>
        /// Reads the value of an attribute as the given type.
        /// </summary>
        /// <returns>False if the attribute is missing or its value is not of that type.</returns>
        public bool TryGetValue<T>(string name, out T value)
        {
            IList<string> values;
            object converted;
            if (this.attributeValues.TryGetValue(name, out values)
                && values.Count > 0
                && AttributeFormatter.TryDeserializeAttribute(values[values.Count - 1], typeof(T), out converted))
            {
                value = (T)converted;
                return true;
            }

            value = default(T);
            return false;
        }

        public T GetValueOrDefault<T>(string name, T defaultValue = default(T))
        {
            T value;
            return this.TryGetValue(name, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Gets the value of an attribute as text, or null if it is missing.
        /// </summary>
        public string GetValue(string name)
        {
            return this.GetValueOrDefault<string>(name);
        }

        /// <summary>
        /// Adds a value to an attribute, after the values it has.
        /// </summary>
        public void AddValue(string name, object value)
        {
            this[name].Add(AttributeFormatter.SerializeAttribute(value));
        }

        /// <summary>
        /// Replaces the values of an attribute with the given value.
        /// </summary>
        public void SetValue(string name, object value)
        {
            this.ClearValue(name);
            this.AddValue(name, value);
        }

        /// <summary>
        /// Removes an attribute with all its values.
        /// </summary>
        public void ClearValue(string name)
        {
            this.attributeValues.Remove(name);
        }

        /// <summary>
        /// Adds all values of the given attributes, after the values of the same name held here.
        /// </summary>
        public void AddCollection(AttributeCollection attributes)
        {
            foreach (KeyValuePair<string, IList<string>> attribute in attributes)
            {
                foreach (string value in attribute.Value)
                {
                    this[attribute.Key].Add(value);
                }
            }
        }

        /// <summary>
        /// Creates the value list of a new attribute.
        /// </summary>
        protected virtual IList<string> CreateValues()
        {
            return new List<string>();
        }

        public IEnumerator<KeyValuePair<string, IList<string>>> GetEnumerator()
        {
            return this.attributeValues.Where(attribute => attribute.Value.Count > 0).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
