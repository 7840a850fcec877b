namespace Velrenia.Selfscan.Attributes
{
    /// <summary>
    /// Attributes being put together, e.g. for a scan entry; converts to a copy as
    /// <see cref="ReadOnlyAttributeCollection"/>.
    /// </summary>
    public sealed class AttributeCollection : AbstractAttributeCollection
    {
        public AttributeCollection()
        {
        }

        /// <summary>
        /// Creates a copy of the given attributes.
        /// </summary>
        public AttributeCollection(AbstractAttributeCollection attributes) : base(attributes)
        {
        }

        public static implicit operator ReadOnlyAttributeCollection(AttributeCollection attributes)
        {
            return new ReadOnlyAttributeCollection(attributes);
        }
    }
}
