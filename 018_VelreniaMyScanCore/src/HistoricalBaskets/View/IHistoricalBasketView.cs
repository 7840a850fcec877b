/*
 * View of a historical basket: its items, item and quantity totals, and the total price as a
 * string.
 */
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.HistoricalBaskets.View
{
    public interface IHistoricalBasketView
    {
        IEnumerable<HistoricalBasketItem> Items { get; }
        int TotalItems { get; }
        int TotalQuantity { get; }
        string TotalPrice { get; }
    }
}
