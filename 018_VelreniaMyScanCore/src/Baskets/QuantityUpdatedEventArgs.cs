using System;

using Velrenia.MyScan.Core.Baskets.View;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Event arguments for the QuantityUpdated event.
    /// </summary>
    public sealed class QuantityUpdatedEventArgs : BasketEventArgs
    {
        internal QuantityUpdatedEventArgs(IBasket basket, ViewItem item, int newQuantity) : base(basket)
        {
            Item = item ?? throw new ArgumentNullException(nameof(item));
            NewQuantity = newQuantity;
        }

        /// <summary>
        /// The item for which the quantity was changed.
        /// </summary>
        public ViewItem Item { get; }

        /// <summary>
        /// The new quantity for the item.
        /// </summary>
        public int NewQuantity { get; }
    }
}
