/*
 * Identifies a basket by read-only id and version strings.
 */
namespace Velrenia.MyScan.Core.Baskets
{
    public interface IBasketData
    {
        string BasketId { get; }
        string BasketVersion { get; }
    }
}
