/*
 * Reads a customer's past baskets and their items through the business server client and shapes
 * them for display. Basket summaries pass through HistoricalBasketMapper. Items come back from the
 * client as core objects and are either returned as they are or handed to
 * HistoricalBasketViewFactory for a compressed or uncompressed view. Each view call fetches the
 * items again, because nothing is cached.
 */
namespace Velrenia.MyScan.Core.Selfscan.HistoricalBaskets
{
    using System;
    using System.Collections.Generic;
    using Velrenia.MyScan.Core.Selfscan.BusinessServer;
    using MyScan.Core.HistoricalBaskets;
    using MyScan.Core.HistoricalBaskets.View;

    public class HistoricalBasketService : IHistoricalBasketService
    {
        private readonly IBusinessServerRestClient _businessServerRestClient;
        /// <summary>
        /// Upper bound for the number of baskets a caller may request in one call.
        /// </summary>
        private const int MaxNrOfBasketsLimit = 100;

        public HistoricalBasketService(IBusinessServerRestClient businessServerRestClient)
        {
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient)); 
        }

        public IEnumerable<HistoricalBasket> GetHistoricalBaskets(string cardNumber, int maxNumberOfBaskets,
            int maxNumberOfDaysSincePurchase)
        {
            // Only the upper bound is checked: 100 is allowed and 101 throws ArgumentException
            // before any server call. Zero or negative counts pass through unchanged.
            if (maxNumberOfBaskets > MaxNrOfBasketsLimit)
            {
                throw new ArgumentException("Argument maxNumberOfBaskets must be less or equal with 100.");
            }

            var historicalBasketInfo = _businessServerRestClient.GetHistoricalBaskets(cardNumber, maxNumberOfBaskets, maxNumberOfDaysSincePurchase);
            return HistoricalBasketMapper.Map(historicalBasketInfo);
        }

        public IEnumerable<HistoricalBasketItem> GetHistoricalItems(HistoricalBasket historicalBasket)
        {
            return _businessServerRestClient.GetHistoricalItems(historicalBasket);
        }

        /// <summary>
        /// Fetches the items itself instead of taking them from a caller, so each view costs one
        /// more server request.
        /// </summary>
        public IHistoricalBasketView CreateCompressedHistoricalBasketView(HistoricalBasket historicalBasket)
        {
            IEnumerable<HistoricalBasketItem> historicalItems = _businessServerRestClient.GetHistoricalItems(historicalBasket);

            return HistoricalBasketViewFactory.CreateHistoricalBasketView(historicalItems, HistoricalBasketItemCompression.Compressed);
        }

        public IHistoricalBasketView CreateUncompressedHistoricalBasketView(HistoricalBasket historicalBasket)
        {
            IEnumerable<HistoricalBasketItem> historicalItems = _businessServerRestClient.GetHistoricalItems(historicalBasket);

            return HistoricalBasketViewFactory.CreateHistoricalBasketView(historicalItems, HistoricalBasketItemCompression.Uncompressed);
        }
    }
}
