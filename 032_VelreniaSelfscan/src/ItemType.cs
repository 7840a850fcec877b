namespace Velrenia.Selfscan
{
    /// <summary>
    /// Defines types of items within the basket.
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// Denotes an item that can be queried and added to the basket.
        /// </summary>
        Regular,

        /// <summary>
        /// An item that is actually a deposit of another <see cref="Additional"/> item.
        /// </summary>
        Deposit,

        /// <summary>
        /// An item that denotes the package of other items.
        /// For example, an egg carton can contain eggs.
        /// </summary>
        Container,

        /// <summary>
        /// An item that is actually a deposit of another <see cref="Container"/> item.
        /// </summary>
        ContainerDeposit,

        /// <summary>
        /// An additional item is typically associated with another item.
        /// <para>
        /// For example,
        /// butter and salt are often bought together - each requiring their
        /// own barcode in the process. So in the ticket, adding salt will query for
        /// salt, but will actually add the salt item as <see cref="Additional"/>, referring
        /// to the existing butter item. This allows the shop operator to explicitly specify item
        /// associations.
        /// </para>
        /// </summary>
        Additional,
    }
}
