using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.MyPromo
{
    /// <summary>
    /// Decorator which will write status and error information to the log.
    /// </summary>
    internal class LogAdvertisementService : IAdvertisementService
    {
        private readonly IAdvertisementService _advertisementService;
        private readonly LogExecutor _logExecutor;

        public LogAdvertisementService(IAdvertisementService advertisementService)
        {
            _advertisementService = advertisementService ?? throw new ArgumentNullException(nameof(advertisementService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        public IEnumerable<Advertisement> Get(string cardNumber, string storeId, string language) => _logExecutor.Execute(nameof(Get), () => _advertisementService.Get(cardNumber, storeId, language));

        public Task<IEnumerable<Advertisement>> GetAsync(string cardNumber, string storeId, string language) => _logExecutor.Execute(nameof(GetAsync), () => _advertisementService.GetAsync(cardNumber, storeId, language));

        public IEnumerable<Advertisement> GetSystem(string language, EventType eventType = EventType.All, string storeId = "") => _logExecutor.Execute(nameof(GetSystem), () => _advertisementService.GetSystem(language, eventType, storeId));

        public Task<IEnumerable<Advertisement>> GetSystemAsync(string language, EventType eventType = EventType.All, string storeId = "") => _logExecutor.Execute(nameof(GetSystemAsync), () => _advertisementService.GetSystemAsync(language, eventType, storeId));
    }
}
