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

        /// <summary>
        /// The scanned entry is a container that is partly filled, for which a deposit is charged.
        /// </summary>
        HalfContainerDeposit,

        /// <summary>
        /// The scanned entry is an item that fills up a partly filled container.
        /// </summary>
        HalfContainerReturnItem,

        /// <summary>
        /// The item is packed in the customer's own recipient.
        /// </summary>
        Recipient,

        /// <summary>
        /// The packaging that is recommended for the item.
        /// </summary>
        Recommended,

        /// <summary>
        /// The packaging is not defined; the server decides.
        /// </summary>
        Undefined,
    }
}
