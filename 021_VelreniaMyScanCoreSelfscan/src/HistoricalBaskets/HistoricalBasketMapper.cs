/*
 * Turns basket summary DTOs into core HistoricalBasket objects, copying the numbers and names and
 * parsing both date strings.
 */
namespace Velrenia.MyScan.Core.Selfscan.HistoricalBaskets
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using MyScan.Core.HistoricalBaskets;

    internal class HistoricalBasketMapper
    {
        /// <summary>
        /// ToArray snapshots the input at once, but Select stays lazy. Dates must match "yyyy-MM-dd
        /// HH:mm:ss" exactly, and any other form throws FormatException only when the result is
        /// enumerated. A null input gives an empty list.
        /// </summary>
        public static IEnumerable<HistoricalBasket> Map(IEnumerable<HistoricalBasketInfoDto> historicalBasketsDto) =>
            historicalBasketsDto?.ToArray().Select(historicalBasketDto => new HistoricalBasket(historicalBasketDto.StoreNumber,
                historicalBasketDto.ScannerwallNumber,
                historicalBasketDto.TransactionNumber,
                DateTime.ParseExact(historicalBasketDto.CreateDate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                historicalBasketDto.StoreName,
                historicalBasketDto.TotalAmount,
                historicalBasketDto.ArticleCount,
                DateTime.ParseExact(historicalBasketDto.EndDateTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))) ?? new List<HistoricalBasket>();
    }
}
