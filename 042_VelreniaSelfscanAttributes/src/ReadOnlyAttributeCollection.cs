namespace Velrenia.Selfscan.Attributes
{
    /// <summary>
    /// The attributes that a ticket, scan entry or item carries.
    /// </summary>
    public sealed class ReadOnlyAttributeCollection : AbstractAttributeCollection
    {
        public ReadOnlyAttributeCollection()
        {
        }

        /// <summary>
        /// Creates a copy of the given attributes.
        /// </summary>
        public ReadOnlyAttributeCollection(AbstractAttributeCollection attributes) : base(attributes)
        {
        }
    }
}
