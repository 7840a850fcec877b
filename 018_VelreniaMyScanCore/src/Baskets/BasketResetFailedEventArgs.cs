/*
 * Event data raised when resetting a basket fails; it carries only the affected basket.
 */
namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketResetFailedEventArgs : BasketEventArgs
    {
        internal BasketResetFailedEventArgs(IBasket basket) : base(basket)
        {
        }
    }
}
