using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.HistoricalBaskets.View;

namespace Velrenia.MyScan.Core.HistoricalBaskets
{
    public interface IHistoricalBasketService
    {
        /// <summary>
        /// Get all historical baskets.
        /// </summary>
        /// <param name="cardNumber">The card number that belongs to the baskets</param>
        /// <param name="maxNumberOfBaskets">The maximum number of baskets to return from the service <see cref="HistoricalBasket"/></param>
        /// <param name="maxNumberOfDaysSincePurchase">The maximum number of days since the purchase to include <see cref="HistoricalBasket"/></param>
        /// <returns>A collection of <see cref="HistoricalBasket"/>
        /// </returns>
        /// <example>
        /// This sample shows how to call the GetHistoricalBaskets method.
        /// <code>
        /// appEngine.HistoricalBaskets.GetHistoricalBaskets(cardNumber, maxNumberOfBaskets, maxNumberOfDaysSincePurchase);
        /// </code>
        /// </example>
        IEnumerable<HistoricalBasket> GetHistoricalBaskets(string cardNumber, int maxNumberOfBaskets, int maxNumberOfDaysSincePurchase);

        /// <summary>
        /// Retrieve all HistoricalBasketItems for a HistoricalBasket.
        /// </summary>
        /// <param name="historicalBasket">The historical basket</param>
        /// <returns>A collection of <see cref="HistoricalBasketItem"/>.</returns>
        /// <example>
        /// This sample shows how to call the GetHistoricalItems method.
        /// <code>
        /// appEngine.HistoricalBaskets.GetHistoricalItems(historicalBasket);
        /// </code>
        /// </example>
        IEnumerable<HistoricalBasketItem> GetHistoricalItems(HistoricalBasket historicalBasket);

        /// <summary>
        /// Create a compressed view of a <see cref="HistoricalBasket"/>.
        /// </summary>
        /// <param name="historicalBasket">The historical basket</param>
        /// <example>
        /// This sample shows how to call the CreateCompressedHistoricalBasketView method.
        /// <code>
        /// appEngine.HistoricalBaskets.CreateCompressedHistoricalBasketView(historicalBasket);
        /// </code>
        /// </example>
        IHistoricalBasketView CreateCompressedHistoricalBasketView(HistoricalBasket historicalBasket);

        /// <summary>
        /// Create an uncompressed view of a <see cref="HistoricalBasket"/>.
        /// </summary>
        /// <param name="historicalBasket">The historical basket</param>
        /// <example>
        /// This sample shows how to call the CreateUncompressedHistoricalBasketView method.
        /// <code>
        /// appEngine.HistoricalBaskets.CreateUncompressedHistoricalBasketView(historicalBasket);
        /// </code>
        /// </example>
        IHistoricalBasketView CreateUncompressedHistoricalBasketView(HistoricalBasket historicalBasket);
    }
}
