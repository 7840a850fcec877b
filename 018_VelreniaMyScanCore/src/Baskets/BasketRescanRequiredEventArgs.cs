/*
 * Event data signalling that a basket must be rescanned; it carries only the basket.
 */
namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketRescanRequiredEventArgs : BasketEventArgs
    {
        internal BasketRescanRequiredEventArgs(IBasket basket) : base(basket)
        {
        }
    }
}
