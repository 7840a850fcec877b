namespace Velrenia.MyScan.Core.HistoricalBaskets
{
    /// <summary>
    /// An item of a <see cref="HistoricalBasket"/>, as the server returns it.
    /// </summary>
    public sealed class HistoricalBasketItem
    {
        public HistoricalBasketItem()
        {
        }

        /// <summary>
        /// Creates the item that stands for <paramref name="count"/> lines like <paramref name="item"/>.
        /// </summary>
        public HistoricalBasketItem(HistoricalBasketItem item, int count)
        {
            Barcode = item.Barcode;
            Quantity = item.Quantity * count;
            NetPrice = item.NetPrice * count;
        }

        public string Barcode { get; set; }

        public int Quantity { get; set; }

        public int NetPrice { get; set; }
    }
}
