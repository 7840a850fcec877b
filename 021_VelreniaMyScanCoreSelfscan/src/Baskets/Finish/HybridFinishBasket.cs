/*
 * Ends a trip on the business server only when the server is reachable. If the hybrid context
 * reports that synchronisation is needed, it sends the full ticket; otherwise it sends only the
 * basket id and version. When the server is offline nothing is sent and a ServiceUnavailable
 * result is returned.
 */
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.Selfscan.Processing;
using Velrenia.ServerAvailabilityMonitor;
using Velrenia.Selfscan.DTO;
using Velrenia.Selfscan;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    internal class HybridFinishBasket : FinishBasket
    {
        private readonly IHybridSynchronizationContext _hybridSynchronizationContext;
        private readonly IServerAvailabilityMonitor _serverAvailabilityMonitor;

        public HybridFinishBasket(IBusinessServerRestClient businessServerRestClient, IHybridSynchronizationContext hybridSynchronizationContext, IServerAvailabilityMonitor serverAvailabilityMonitor) : base(businessServerRestClient)
        {
            _hybridSynchronizationContext = hybridSynchronizationContext;
            _serverAvailabilityMonitor = serverAvailabilityMonitor;
        }

        public override EndOfTicketResultDTO Finish(string basketId, string basketVersion, TicketData ticketData, ShoppingTripEndPropertiesDTO shoppingTripEndProperties, ITicketProcessor ticketProcessor)
        {
            if (_serverAvailabilityMonitor.ServerOnline)
            {
                if (_hybridSynchronizationContext.IsSyncronizationNeeded)
                {
                    var ticketDto = GetTicketDto(ticketData, ticketProcessor);
                    // The synchronising call carries the serialized ticket and no basket id or
                    // version.
                    return BusinessServerRestClient.EndTripWithSynchronize(shoppingTripEndProperties, ticketDto);
                }
                else
                {
                    return BusinessServerRestClient.EndTrip(shoppingTripEndProperties, basketId, basketVersion);
                }
            }
            else
            {
                // Only TicketResult is set. PosTicketResult stays null, and
                // FinishResponseHandler.Handle routes a null POS result to its error branch.
                return new EndOfTicketResultDTO()
                {
                    TicketResult = TicketResult.ServiceUnavailable.ToString()
                };
            }
        }

        private TicketDTO GetTicketDto(TicketData ticketData, ITicketProcessor ticketProcessor)
        {
            var ticketDto = TicketDtoMapper.SerializeRequestData(ticketData, ticketProcessor);
            // Tags are cleared from the mapped DTO so they are not sent with the synchronising
            // request.
            ticketDto.Tags = null;

            return ticketDto;
        }
    }
}
