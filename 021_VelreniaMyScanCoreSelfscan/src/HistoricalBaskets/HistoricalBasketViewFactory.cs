namespace Velrenia.MyScan.Core.Selfscan.HistoricalBaskets
{
    using System.Collections.Generic;
    using MyScan.Core.HistoricalBaskets;
    using MyScan.Core.HistoricalBaskets.View;

    /// <summary>
    /// Creates the compressed or uncompressed view of the items of a historical basket.
    /// </summary>
    internal static class HistoricalBasketViewFactory
    {
        public static IHistoricalBasketView CreateHistoricalBasketView(IEnumerable<HistoricalBasketItem> historicalItems, HistoricalBasketItemCompression compression)
        {
            return compression == HistoricalBasketItemCompression.Compressed
                ? new CompressedHistoricalBasketView(historicalItems)
                : (IHistoricalBasketView)new UncompressedHistoricalBasketView(historicalItems);
        }
    }
}
