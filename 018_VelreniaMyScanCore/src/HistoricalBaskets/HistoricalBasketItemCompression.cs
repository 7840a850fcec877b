/*
 * Two-value choice between compressed and uncompressed historical basket items.
 */
namespace Velrenia.MyScan.Core.HistoricalBaskets
{
    public enum HistoricalBasketItemCompression
    {
        Compressed,
        Uncompressed
    }
}
