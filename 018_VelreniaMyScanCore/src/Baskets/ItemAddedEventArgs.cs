/*
 * Event data for an item added to a basket. It carries the non-null item, whether age verification
 * is required for it, and any advertisements.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class ItemAddedEventArgs : BasketEventArgs
    {
        internal ItemAddedEventArgs(IBasket basket, Item item, bool ageVerificationRequired, IEnumerable<Advertisement> advertisements) : base(basket)
        {
            Item = item ?? throw new ArgumentNullException(nameof(item));
            AgeVerificationRequired = ageVerificationRequired;
            // Null advertisements become an empty array, so consumers can enumerate them without a
            // null check.
            Advertisements = advertisements ?? new Advertisement[0];
        }

        public Item Item { get; private set; }
        public IEnumerable<Advertisement> Advertisements { get; }
        public bool AgeVerificationRequired { get; }
    }
}
