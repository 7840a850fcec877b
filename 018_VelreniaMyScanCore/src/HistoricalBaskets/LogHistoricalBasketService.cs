using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.HistoricalBaskets.View;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.HistoricalBaskets
{
    /// <summary>
    /// Decorator which will write status and error information to the log.
    /// </summary>
    internal class LogHistoricalBasketService : IHistoricalBasketService
    {
        private readonly IHistoricalBasketService _historicalBasketService;
        private readonly LogExecutor _logExecutor;

        public LogHistoricalBasketService(IHistoricalBasketService historicalBasketService)
        {
            _historicalBasketService = historicalBasketService ?? throw new ArgumentNullException(nameof(historicalBasketService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        public IEnumerable<HistoricalBasket> GetHistoricalBaskets(string cardNumber, int maxNumberOfBaskets, int maxNumberOfDaysSincePurchase) => _logExecutor.Execute(nameof(GetHistoricalBaskets), () => _historicalBasketService.GetHistoricalBaskets(cardNumber, maxNumberOfBaskets, maxNumberOfDaysSincePurchase));

        public IEnumerable<HistoricalBasketItem> GetHistoricalItems(HistoricalBasket historicalBasket) => _logExecutor.Execute(nameof(GetHistoricalItems), () => _historicalBasketService.GetHistoricalItems(historicalBasket));

        public IHistoricalBasketView CreateCompressedHistoricalBasketView(HistoricalBasket historicalBasket) => _logExecutor.Execute(nameof(CreateCompressedHistoricalBasketView), () => _historicalBasketService.CreateCompressedHistoricalBasketView(historicalBasket));

        public IHistoricalBasketView CreateUncompressedHistoricalBasketView(HistoricalBasket historicalBasket) => _logExecutor.Execute(nameof(CreateUncompressedHistoricalBasketView), () => _historicalBasketService.CreateUncompressedHistoricalBasketView(historicalBasket));
    }
}
