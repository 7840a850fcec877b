namespace Velrenia.Selfscan
{
    /// <summary>
    /// Defines packaging types the operation.
    /// </summary>
    public enum PackagingType
    {
        /// <summary>
        /// No packaging needed.
        /// </summary>
        None,

        /// <summary>
        /// The item to be scanned requires a multipack.
        /// </summary>
        Multipack,

        /// <summary>
        /// The item to be scanned requires a container.
        /// </summary>
        Container,

        /// <summary>
        /// The scanned entry contains a full container of items necessitating a 'deposit'.
        /// </summary>
        FullContainerItem,
    }
}
