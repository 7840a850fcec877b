using System.Collections.Generic;

namespace Velrenia.Selfscan.Attributes
{
    /// <summary>
    /// Base of the attribute collections of the selfscan model: the attribute store of
    /// Selfscan.Attributes, which gives each attribute's values as <see cref="AttributeValues"/>.
    /// </summary>
    public abstract class AbstractAttributeCollection : global::Selfscan.Attributes.AttributeCollection
    {
        protected AbstractAttributeCollection()
        {
        }

        protected AbstractAttributeCollection(AbstractAttributeCollection attributes)
        {
            AddCollection(attributes);
        }

        /// <summary>
        /// Gets the values of an attribute (an attribute read that is missing gets an empty list that
        /// belongs to it), or replaces them.
        /// </summary>
        /// <param name="name">The attribute name.</param>
        public new AttributeValues this[string name]
        {
            get { return (AttributeValues)base[name]; }
            set { SetValue(name, value); }
        }

        /// <summary>
        /// Gets the names of the attributes.
        /// </summary>
        public IEnumerable<string> AttributeNames
        {
            get { return Keys; }
        }

        public bool Contains(string name)
        {
            return ContainsKey(name);
        }

        public bool TryGetAttribute(string name, out AttributeValues values)
        {
            values = Contains(name) ? this[name] : null;
            return values != null;
        }

        /// <summary>
        /// Replaces the values of an attribute with the given ones.
        /// </summary>
        public void SetValue(string name, AttributeValues values)
        {
            ClearValue(name);
            this[name].AddRange(values);
        }

        public void Add(string name, object value)
        {
            AddValue(name, value);
        }

        public void Add(string name, AttributeValues values)
        {
            this[name].AddRange(values);
        }

        public void Add(AbstractAttributeCollection attributes)
        {
            AddCollection(attributes);
        }

        protected override IList<string> CreateValues()
        {
            return new AttributeValues();
        }
    }
}
