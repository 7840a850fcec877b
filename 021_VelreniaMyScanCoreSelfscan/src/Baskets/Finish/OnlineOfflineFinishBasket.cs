using System.Collections.Generic;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.DTO;
using Velrenia.Selfscan.Processing;
using Velrenia.MyScan.Core.Selfscan;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;


namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    /// <summary>
    /// The receipt DTO used by my.scan
    /// </summary>
    public sealed class ReceiptDto
    {
        public string ReceiptUri { get; set; }

        public string ReceiptData { get; set; }
    }

    /// <summary>
    /// The receipt result DTO used by my.scan
    /// </summary>
    public sealed class ReceiptResultDto
    {
        /// <summary>
        /// True if a digital receipt could be fetched, false otherwise
        /// </summary>
        public bool Result { get; set; }
        
        /// <summary>
        /// The receipt
        /// </summary>
        public ReceiptDto Receipt { get; set; }
    }

    /// <summary>
    /// Ending a trip on the server.
    /// </summary>
    public sealed class TripEndWithSynchronizeDTO
    {
        /// <summary>
        /// The ticket data.
        /// </summary>
        public TicketDTO Ticket { get; set; }

        /// <summary>
        /// Additional information needed when ending a trip.
        /// </summary>
        public ShoppingTripEndPropertiesDTO TripEndProperties { get; set; }
    }

    /// <summary>
    /// Class responsible for ending a trip.
    /// </summary>
    internal class OfflineFinishBasket : FinishBasket
    {
        public OfflineFinishBasket(IBusinessServerRestClient businessServerRestClient) : base(businessServerRestClient)
        {
        }

        /// <summary>
        /// Ending a ticket and performing a necessary number of transfers.
        /// The basket can not be changed after a ticket has been ended.
        /// </summary>
        /// <param name="basketId">Identifier for the basket. Used when performing a optimistic locking.</param>
        /// <param name="basketVersion">The basket version used when editing the basket. Used when performing a optimistic locking.</param>
        /// <param name="ticketData">The object holding all the information related to the ticket.</param>
        /// <param name="shoppingTripEndProperties">The object holding all the information used when ending a trip.</param>
        /// <param name="ticketProcessor">How the object should be serialized.</param>
        /// <returns>Information about the serialized ticket.</returns>
        public override EndOfTicketResultDTO Finish(
            string basketId,
            string basketVersion,
            TicketData ticketData,
            ShoppingTripEndPropertiesDTO shoppingTripEndProperties,
            ITicketProcessor ticketProcessor
        )
        {
            TicketDTO ticketDTO = TicketDtoMapper.SerializeRequestData(ticketData, ticketProcessor);
            return BusinessServerRestClient.EndTripWithTransfer(shoppingTripEndProperties, ticketDTO);
        }
    }

    /// <summary>
    /// Class responsible for ending a trip.
    /// </summary>
    internal class OnlineFinishBasket : FinishBasket
    {
        public OnlineFinishBasket(IBusinessServerRestClient businessServerRestClient) : base(businessServerRestClient)
        {
        }

        /// <summary>
        /// Ending a ticket and performing a necessary number of transfers.
        /// The basket can not be changed after a ticket has been ended.
        /// </summary>
        /// <param name="basketId">Identifier for the basket. Used when performing a optimistic locking.</param>
        /// <param name="basketVersion">The basket version used when editing the basket. Used when performing a optimistic locking.</param>
        /// <param name="ticketData">The object holding all the information related to the ticket.</param>
        /// <param name="shoppingTripEndProperties">The object holding all the information used when ending a trip.</param>
        /// <param name="ticketProcessor">How the object should be serialized.</param>
        /// <returns>Information about the serialized ticket.</returns>
        public override EndOfTicketResultDTO Finish(
            string basketId,
            string basketVersion,
            TicketData ticketData,
            ShoppingTripEndPropertiesDTO shoppingTripEndProperties,
            ITicketProcessor ticketProcessor
        )
        {
            return BusinessServerRestClient.EndTrip(shoppingTripEndProperties, basketId, basketVersion);
        }
    }
}
