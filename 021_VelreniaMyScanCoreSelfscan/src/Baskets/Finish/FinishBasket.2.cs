using System.Collections.Generic;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.DTO;
using Velrenia.Selfscan.Processing;
using Velrenia.MyScan.Core.Selfscan;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;


namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    /// <summary>
    /// Result from ending a ticket at a Point of Sales terminal.
    /// </summary>
    public sealed class PosTicketResultDTO
    {
        /// <summary>
        /// Is a rescan of the shopping trip required?
        /// </summary>
        public bool RescanRequired { get; set; }

        /// <summary>
        /// Should benefits texts or rescan instructions be shown to the customer?
        /// </summary>
        public bool RescanMessage { get; set; }

        /// <summary>
        /// Present the barcode (Pos rescan dialog) at this location to force next rescan to be Pos Rescan.
        /// </summary>
        public string PosRescanBarcode { get; set; }

        /// <summary>
        /// If the ticket was accepted by the PoS-terminal, the receiptId will reflect the id of the
        /// request from the PoS. Otherwise, the receiptId will be empty or null.
        /// This receiptid should correspond to the id used byt the PoS in its receipt-log.
        /// </summary>
        public string ReceiptId { get; set; }

        /// <summary>
        /// The reason for the rescan (i.e. when RescanRequired is True)
        /// </summary>
        public RescanType RescanReason { get; set; }

        /// <summary>
        /// Is the transaction a success?
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// The id of the transferred ticket.
        /// </summary>
        public string TransferredTicketId { get; set; }
    }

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
    /// A DTO of the information used when ending a shopping trip on the BusinessServer.
    /// </summary>
    public sealed class ShoppingTripEndPropertiesDTO
    {
        /// <summary>
        /// The date in string format used to identify the local end-time of the shopping trip.
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// Indicates the amount of different item descriptions that have been removed.
        /// </summary>
        public int RemovedItemCount { get; set; }

        /// <summary>
        /// Indicates the amount of unknown items added.
        /// </summary>
        public int UnknownItemCount { get; set; }

        /// <summary>
        /// Indicates the amount of scan errors that has occured.
        /// </summary>
        public int ScanErrorCount { get; set; }

        /// <summary>
        /// Indicates the amount of scan misses that has occured.
        /// </summary>
        public int ScanMissCount { get; set; }

        /// <summary>
        /// Number of the PoS the ticket should be sent to, if PoS-mode is requested.
        /// </summary>
        public int PosNumber { get; set; }

        /// <summary>
        /// The balance of all the points included in the shopping trip.
        /// </summary>
        public int PointsBalance { get; set; }

        /// <summary>
        /// Indicates how the shopping trip should be ended.
        /// </summary>
        public int EndOfTicketType { get; set; }

        /// <summary>
        /// Indicates if the shopping trip is able to be rescanned.
        /// </summary>
        public bool PreventRescan { get; set; }

        /// <summary>
        /// Indicates payment-type.
        /// </summary>
        public int PaymentType { get; set; }

        /// <summary>
        /// Complement information about type of payment. i.e in case of Card Payment the card info is returned as well.
        /// </summary>
        public string PaymentData { get; set; }

        /// <summary>
        /// Indicates that digital receipt should be generated.
        /// </summary>
        public bool DigitalReceipt { get; set; }

        /// <summary>
        /// Indicates that a receipt should be printed by the server.
        /// </summary>
        public bool PrintReceipt { get; set; }

        /// <summary>
        /// Indicates that a customer is asking for staff assistance.
        /// </summary>
        public bool AssistanceRequested { get; set; }

        /// <summary>
        /// Indicates that a rescan is required.
        /// </summary>
        public bool RescanRequired { get; set; }

        /// <summary>
        /// Indicates that a customer has confirmed all items have been rescanned.
        /// </summary>
        public bool RescanConfirmed { get; set; } = false;

        /// <summary>
        /// Indicates that the customer wants to do a full rescan of the shopping trip.
        /// </summary>
        public bool FullRescan { get; set; } = true;

        /// <summary>
        /// The estimated age of the customer (or 0).
        /// </summary>
        public int EstimatedAge { get; set; } = 0;

        /// <summary>
        /// The attributes telling the Business Server about ticketing-properties. Use SelfscanAttributeNames to set header attributes.
        /// </summary>
        public IList<AttributeDTO> Attributes { get; set; } = new List<AttributeDTO>();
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
    /// Ending a trip on the server.
    /// </summary>
    public sealed class TripEndWithTransferDTO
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
