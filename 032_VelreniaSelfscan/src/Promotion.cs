using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Represents a promotion that is available for or activated by an item.
    /// </summary>
    public sealed class Promotion
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Promotion"/> class.
        /// </summary>
        /// <param name="id">The promotion id.</param>
        /// <param name="shortDescription">The short description.</param>
        /// <param name="longDescription">The long description.</param>
        /// <param name="attributes">The attributes.</param>
        public Promotion(string id, string shortDescription, string longDescription, ReadOnlyAttributeCollection attributes)
        {
            this.Id = id;
            this.ShortDescription = shortDescription;
            this.LongDescription = longDescription;
            this.Attributes = attributes;
        }

        /// <summary>
        /// Gets the promotion id.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the short description.
        /// </summary>
        public string ShortDescription { get; private set; }

        /// <summary>
        /// Gets the long description.
        /// </summary>
        public string LongDescription { get; private set; }

        /// <summary>
        /// Gets the attributes.
        /// </summary>
        public ReadOnlyAttributeCollection Attributes { get; private set; }
    }
}
