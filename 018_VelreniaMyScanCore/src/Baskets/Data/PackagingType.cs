namespace Velrenia.MyScan.Core.Baskets.Data
{
    /// <summary>
    /// Packaging type for an item.
    /// </summary>
    public enum PackagingType
    {
        /// <summary>
        /// No packaging.
        /// </summary>
        None = 0,

        /// <summary>
        /// The item is returnable by the used container.
        /// </summary>
        Container = 1,

        /// <summary>
        /// The item is returnable by multiple containers.
        /// </summary>
        FullContainer = 2,

        /// <summary>
        /// The item is a multipack.
        /// </summary>
        Multipack = 3,

        /// <summary>
        /// The packaging type is not defined.
        /// </summary>
        Undefined,

        /// <summary>
        /// The item is returnable by its recipient.
        /// </summary>
        Recipient,

        /// <summary>
        /// The recommended packaging.
        /// </summary>
        RecommendedPackaging,

        /// <summary>
        /// The item is a single bottle.
        /// </summary>
        SingleBottle
    }
}
