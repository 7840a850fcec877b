/*
 * Answers every advertisement request without contacting a server. Each sync and async method logs
 * its own name and returns a new empty list, and the async ones wrap it in an already completed
 * task. Arguments, including the event type and store defaults, are ignored.
 */
namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    using MyScan.Core.MyPromo;
    using MyScan.Core.Logging;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public sealed class DisconnectedAdvertisementService : IAdvertisementService
    {
        public IEnumerable<Advertisement> Get(string cardNumber, string storeId, string language)
        {
            LogService.Instance.Info("In DisconnectedAdvertisementService.Get");
            return new List<Advertisement>();
        }

        /// <summary>
        /// The explicit type argument on Task.FromResult makes the List fit the interface's
        /// Task&lt;IEnumerable&lt;Advertisement&gt;&gt; return type.
        /// </summary>
        public Task<IEnumerable<Advertisement>> GetAsync(string cardNumber, string storeId, string language)
        {
            LogService.Instance.Info("In DisconnectedAdvertisementService.GetAsync");
            return Task.FromResult<IEnumerable<Advertisement>>(new List<Advertisement>());
        }

        public IEnumerable<Advertisement> GetSystem(string language, EventType eventType = EventType.All, string storeId = "")
        {
            LogService.Instance.Info("In DisconnectedAdvertisementService.GetSystem");
            return new List<Advertisement>();
        }

        public Task<IEnumerable<Advertisement>> GetSystemAsync(string language, EventType eventType = EventType.All, string storeId = "")
        {
            LogService.Instance.Info("In DisconnectedAdvertisementService.GetSystemAsync");
            return Task.FromResult<IEnumerable<Advertisement>>(new List<Advertisement>());
        }
    }
}
