/*
 * Event data for a failed basket start; it keeps the non-null BasketStartData that the start was
 * attempted with.
 */
using System;
// ReSharper disable UnusedMemberInSuper.Global

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketStartFailedEventArgs : BasketEventArgs
    {
        public BasketStartData BasketData { get; }

        internal BasketStartFailedEventArgs(IBasket basket, BasketStartData basketData) : base(basket)
        {
            BasketData = basketData ?? throw new ArgumentNullException(nameof(basketData));
        }
    }
}
