/*
 * Picks the finish-basket implementation that matches the ticket processor type. The online and
 * offline variants get only the business server client, while the hybrid one also receives the
 * synchronization context and the server availability monitor. The constructor stores all three
 * dependencies without checking them for null.
 */
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters.Enums;
using Velrenia.Selfscan.Processing;
using Velrenia.ServerAvailabilityMonitor;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    /// FinishBasketFactory class
    /// </summary>
    internal class FinishBasketFactory : IFinishBasketFactory
    {
        /// <summary>
        /// _businessServerRestClient field
        /// </summary>
        protected readonly IBusinessServerRestClient _businessServerRestClient;
        /// <summary>
        /// Used only when a hybrid finish basket is created.
        /// </summary>
        private readonly IHybridSynchronizationContext _hybridSynchronizationContext;
        private readonly IServerAvailabilityMonitor _serverAvailabilityMonitor;

        /// <summary>
        /// FinishBasketFactory constructor.
        /// </summary>
        /// <param name="businessServerRestClient"></param>
        /// <param name="hybridSynchronizationContext"></param>
        /// <param name="serverAvailabilityMonitor"></param>
        public FinishBasketFactory(
            IBusinessServerRestClient businessServerRestClient,
            IHybridSynchronizationContext hybridSynchronizationContext,
            IServerAvailabilityMonitor serverAvailabilityMonitor)
        {
            _businessServerRestClient = businessServerRestClient;
            _hybridSynchronizationContext = hybridSynchronizationContext;
            _serverAvailabilityMonitor = serverAvailabilityMonitor;
        }


        /// <summary>
        /// Create method
        /// </summary>
        /// <param name="ticketProcessorType"></param>
        /// <returns></returns>
        public IFinishBasket Create(TicketProcessorType ticketProcessorType)
        {
            // A type not matched by any case leaves this null, and Create returns null to the
            // caller.
            IFinishBasket result = null;
            switch (ticketProcessorType)
            {
                case TicketProcessorType.OnlineTicketProcessor:
                    result = new OnlineFinishBasket(_businessServerRestClient);
                    break;
                case TicketProcessorType.OfflineTicketProcessor:
                    result = new OfflineFinishBasket(_businessServerRestClient);
                    break;
                case TicketProcessorType.HybridTicketProcessor:
                    // Only the hybrid variant needs the synchronization context and availability
                    // monitor in addition to the REST client.
                    result = new HybridFinishBasket(
                        _businessServerRestClient, _hybridSynchronizationContext, _serverAvailabilityMonitor);
                    break;
            }

            return result;
        }
    }
}
