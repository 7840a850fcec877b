using System;
using System.Collections.Generic;
using System.Linq;

namespace Velrenia.MyScan.Core.HistoricalBaskets.View
{
    /// <summary>
    /// Ermöglicht den historischen Warenkorb anzuzeigen.
    /// </summary>
    public abstract class AbstractHistoricalBasketView : IHistoricalBasketView
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AbstractHistoricalBasketView"/> Klasse.
        /// </summary>
        /// <param name="historicalBasketItems">Ein Enumerable mit den historischen Artiklen.</param>
        protected AbstractHistoricalBasketView(IEnumerable<HistoricalBasketItem> historicalBasketItems)
        {
            _data = historicalBasketItems ?? throw new ArgumentNullException(nameof(historicalBasketItems));
        }

        /// <summary>
        /// Stellt die Anzahl der Artikel dar.
        /// </summary>
        public int TotalItems => Items.Count();

        /// <summary>
        /// Stellt die Anzahl der Produkte dar.
        /// </summary>
        public int TotalQuantity => Items.Sum(i => i.Quantity);

        /// <summary>
        /// Stellt den Gesamtpreis der Produkte dar.
        /// </summary>
        public string TotalPrice => Items.Sum(i => i.NetPrice).ToString();

        /// <summary>
        /// Stellt die Elemente des Warenkorbs dar.
        /// </summary>
        public IEnumerable<HistoricalBasketItem> Items => GenerateItemView(_data);

        /// <summary>
        /// Verarbeitet die übergebene IEnumerable<HistoricalBasketItem> zu einer Instanz vom Typ IEnumerable<HistoricalBasketItem>
        /// </summary>
        /// <param name="historicalBasketItems">Die zu verarbeitende Daten.</param>
        /// <returns>Eine IEnumerable<HistoricalBasketItem> Liste.</returns>
        protected abstract IEnumerable<HistoricalBasketItem> GenerateItemView(IEnumerable<HistoricalBasketItem> historicalBasketItems);

        private readonly IEnumerable<HistoricalBasketItem> _data;
    }
}
