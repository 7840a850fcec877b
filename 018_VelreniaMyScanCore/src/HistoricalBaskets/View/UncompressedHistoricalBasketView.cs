using System.Collections.Generic;

namespace Velrenia.MyScan.Core.HistoricalBaskets.View
{
    /// <summary>
    /// Ermöglicht den historischen Warenkorb unkomprimiert anzuzeigen.
    /// </summary>
    public sealed class UncompressedHistoricalBasketView : AbstractHistoricalBasketView
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="UncompressedHistoricalBasketView"/> Klasse.
        /// </summary>
        /// <param name="historicalBasketItems">Die historischen Warenkorbdaten.</param>
        public UncompressedHistoricalBasketView(IEnumerable<HistoricalBasketItem> historicalBasketItems) : base(historicalBasketItems) 
        { }

        /// <summary>
        /// Zeigt die historischen Warenkorbdaten unkomprimert an.
        /// </summary>
        /// <param name="historicalBasketItems">Der zu unkomprimerten historischen Warenkorb.</param>
        /// <returns>Der unkomprimerten IEnumerable.</returns>
        protected override IEnumerable<HistoricalBasketItem> GenerateItemView(IEnumerable<HistoricalBasketItem> historicalBasketItems)
        {
            return historicalBasketItems;
        }
    }
}
