/*
 * Implements the historical basket service without any server. Each of its four methods logs its
 * own name and returns an empty result, ignoring its arguments. Callers therefore see no past
 * baskets and no items, and both view methods give an empty uncompressed view.
 */
namespace Velrenia.MyScan.Core.Selfscan.HistoricalBaskets
{
    using MyScan.Core.HistoricalBaskets;
    using MyScan.Core.Logging;
    using MyScan.Core.HistoricalBaskets.View;
    using System.Collections.Generic;

    public sealed class DisconnectedHistoricalBasketService : IHistoricalBasketService
    {
        /// <summary>
        /// Returns an UncompressedHistoricalBasketView over an empty list, the same result as the
        /// uncompressed method.
        /// </summary>
        public IHistoricalBasketView CreateCompressedHistoricalBasketView(HistoricalBasket historicalBasket)
        {
            LogService.Instance.Info("In DisconnectedHistoricalBasketService.CreateCompressedHistoricalBasketView");
            return new UncompressedHistoricalBasketView(new List<HistoricalBasketItem>());
        }

        public IHistoricalBasketView CreateUncompressedHistoricalBasketView(HistoricalBasket historicalBasket)
        {
            LogService.Instance.Info("In DisconnectedHistoricalBasketService.CreateUncompressedHistoricalBasketView");
            return new UncompressedHistoricalBasketView(new List<HistoricalBasketItem>());
        }

        /// <summary>
        /// Returns a new empty list rather than null, so callers can enumerate the result directly.
        /// </summary>
        public IEnumerable<HistoricalBasket> GetHistoricalBaskets(string cardNumber, int maxNumberOfBaskets, int maxNumberOfDaysSincePurchase)
        {
            LogService.Instance.Info("In DisconnectedHistoricalBasketService.GetHistoricalBaskets");
            return new List<HistoricalBasket>();
        }

        public IEnumerable<HistoricalBasketItem> GetHistoricalItems(HistoricalBasket historicalBasket)
        {
            LogService.Instance.Info("In DisconnectedHistoricalBasketService.GetHistoricalItems");
            return new List<HistoricalBasketItem>();
        }
    }
}
