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
    }
}
