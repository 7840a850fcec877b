using System;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// An updated version of the old POS model TransferTripObject.
    /// Emulated by ShoppingTripInfo when sending the initial AC/AG from the device.
    /// </summary>
    public class TransferTripObject
    {
        /// <summary>
        /// gets or sets the Id of the shopping trip.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// gets or sets the customer Id.
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// gets or sets the language the application runs in.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// gets or sets the price line to use.
        /// </summary>
        public string PriceLine { get; set; }

        /// <summary>
        /// gets or sets who/what started the trip.
        /// </summary>
        public string Origin { get; set; }

        /// <summary>
        /// gets or sets the cashier who logged in.
        /// </summary>
        public string EmployeeNumber { get; set; }

        /// <summary>
        /// gets or sets the scannerwallnumber.
        /// </summary>
        public string ScannerWallNumber { get; set; }

        /// <summary>
        /// gets or sets the store number.
        /// </summary>
        public string StoreNumber { get; set; }

        /// <summary>
        /// gets or sets the store location.
        /// </summary>
        public string StoreLocation { get; set; }

        /// <summary>
        /// gets or sets the terminal address to use when rescanning on POS.
        /// </summary>
        public string TerminalAddress { get; set; }

        /// <summary>
        /// gets or sets the transaction number.
        /// </summary>
        public string TransactionNumber { get; set; }

        /// <summary>
        /// gets or sets the ticket Id.
        /// </summary>
        public string TicketId { get; set; }

        /// <summary>
        /// gets or sets paymentdata. xml object in string format.
        /// </summary>
        public string PaymentData { get; set; }

        /// <summary>
        /// gets or sets the pos address to use when ending the trip.
        /// </summary>
        public string PosAddress { get; set; }

        /// <summary>
        /// gets or sets the terminalid.
        /// </summary>
        public int TerminalId { get; set; }

        /// <summary>
        /// gets or sets the POS number to end the trip at.
        /// </summary>
        public int PosNumber { get; set; }

        /// <summary>
        /// gets or sets the type of EOT we have performed.
        /// </summary>
        public int EotType { get; set; }

        /// <summary>
        /// gets or sets the points balance.
        /// </summary>
        public int PointsBalance { get; set; }

        /// <summary>
        /// gets or sets the count of removed items.
        /// </summary>
        public int RemovedItemCount { get; set; }

        /// <summary>
        /// gets or sets the errorcount count.
        /// </summary>
        public int ScanErrorCount { get; set; }

        /// <summary>
        /// gets or sets the miss count.
        /// </summary>
        public int ScanMissCount { get; set; }

        /// <summary>
        /// gets or sets the unknown item count.
        /// </summary>
        public int UnknownItemCount { get; set; }

        /// <summary>
        /// gets ot sets the payment type.
        /// </summary>
        public int PaymentType { get; set; }

        /// <summary>
        /// gets or sets if customer wants assistance.
        /// </summary>
        public bool AssistanceRequested { get; set; }

        /// <summary>
        /// gets or sets if customer confirmed the too high handset warning.
        /// </summary>
        public bool MultipleHandsetsConfirmed { get; set; }

        /// <summary>
        /// gets or sets if we don't want the customer to be able to rescan the ticket
        /// later on. If we remove this, the POS will ask if they are happy with the scale value
        /// when printing the ticket.
        /// </summary>
        public bool PreventRescan { get; set; }

        /// <summary>
        /// gets or sets if we are queue busting or not.
        /// </summary>
        public bool QueueBusting { get; set; }

        /// <summary>
        /// gets or sets if we print a receipt.
        /// </summary>
        public bool PrintReceipt { get; set; }

        /// <summary>
        /// gets or sets if we do digital receipt.
        /// </summary>
        public bool DigitalReceipt { get; set; }

        /// <summary>
        /// gets or sets if we the customer needs to rescan the ticket.
        /// </summary>
        public bool RescanRequired { get; set; }

        /// <summary>
        /// gets or sets if the customer needs to fully rescan the ticket.
        /// </summary>
        public bool FullRescan { get; set; }

        /// <summary>
        /// gets or sets the ticket started timestamp.
        /// </summary>
        public DateTime Started { get; set; }

        /// <summary>
        /// gets or sets the ticket ended timestamp.
        /// </summary>
        public DateTime EndOfTicketTimestamp { get; set; }
    }
}
