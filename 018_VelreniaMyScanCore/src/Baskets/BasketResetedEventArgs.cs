/*
 * Event data for a basket that has been reset, carrying only that basket.
 */
namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketResetedEventArgs : BasketEventArgs
    {
        internal BasketResetedEventArgs(IBasket basket) : base(basket)
        {
        }
    }
}
