using System;
using System.Collections.Generic;
using System.Linq;

namespace Velrenia.MyScan.Core.HistoricalBaskets.View
{
    /// <summary>
    /// Ermöglicht den historischen Warenkorb komprimiert anzuzeigen.
    /// </summary>
    public sealed class CompressedHistoricalBasketView : AbstractHistoricalBasketView
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CompressedHistoricalBasketView"/> Klasse.
        /// </summary>
        /// <param name="historicalBasketItems">Die historischen Warenkorbdaten.</param>
       
        public CompressedHistoricalBasketView(IEnumerable<HistoricalBasketItem> historicalBasketItems) : base(historicalBasketItems) 
        { }

        /// <summary>
        /// Zeigt die historischen Warenkorbdaten komprimert an.
        /// </summary>
        /// <param name="historicalBasketItems">Der zu komprimerten historischen Warenkorb.</param>
        /// <returns>Der komprimerten IEnumerable.</returns>
        protected override IEnumerable<HistoricalBasketItem> GenerateItemView(IEnumerable<HistoricalBasketItem> historicalBasketItems)
        {
            return historicalBasketItems.GroupBy(i => i.Barcode).Select(item => new HistoricalBasketItem(
                    item.First(), item.Count()));
        }
    }
}
