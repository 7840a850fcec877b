/*
 * View of basket items, activated promotions, price, and item and quantity totals; Initialize
 * takes an IBasketData carrying a basket id and version.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Baskets.View
{
    public interface IBasketView
    {
        IEnumerable<ViewItem> Items { get; }
        IEnumerable<ActivatedPromotion> ActivatedPromotions { get; }
        Price Price { get; }

        void Initialize(IBasketData basketData);

        int TotalItems { get; }

        int TotalQuantity { get; }
    }
}
