/*
 * Event data for an item removed from a basket. It carries the non-null removed item and the
 * advertisements returned with it.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class ItemRemovedEventArgs : BasketEventArgs
    {
        internal ItemRemovedEventArgs(IBasket basket, Item item, IEnumerable<Advertisement> advertisements) : base(basket)
        {
            Item = item ?? throw new ArgumentNullException(nameof(item));
            // A null advertisements argument becomes an empty array rather than a null property.
            Advertisements = advertisements ?? new Advertisement[0];
        }

        public IEnumerable<Advertisement> Advertisements { get; }
        public Item Item { get; }
    }
}
