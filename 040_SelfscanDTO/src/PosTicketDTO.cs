/*
 * Ticket passed to the POS. It holds the shopping trip, the ticket view, store and terminal
 * identifiers, scan counters, rescan and assistance flags, and payment data. Members marked
 * DefaultValue are left out of the XML while they hold that default. PosNumber, QueueBusting and
 * TerminalId have no default, so they are always written. The class is not sealed; RescanTicketDTO
 * extends it and copies its values by property name.
 */
using System.ComponentModel;

namespace Selfscan.DTO
{
    public class PosTicketDTO
    {
        /// <summary>
        /// Reference members such as ShoppingTrip, Ticket and the strings are omitted from the XML
        /// while null.
        /// </summary>
        public ShoppingTripDTO ShoppingTrip { get; set; }
        public TicketViewDTO Ticket { get; set; }

        [DefaultValue(0)]
        public int EndOfTicketType { get; set; }

        public string EndOfTicketTimestamp { get; set; }

        public int PosNumber { get; set; }

        public string EmployeeNumber { get; set; }

        [DefaultValue(0)]
        public int PointsBalance { get; set; }

        public bool QueueBusting { get; set; }

        public string StoreNumber { get; set; }

        public string ScannerwallNumber { get; set; }

        public int TerminalId { get; set; }

        public string TerminalAddress { get; set; }

        public string TransactionNumber { get; set; }

        public string TransactionLabel { get; set; }

        public string Origin { get; set; }

        /// <summary>
        /// These four counters start at zero and appear in the XML only when nonzero.
        /// </summary>
        [DefaultValue(0)]
        public int RemovedItemCount { get; set; }

        [DefaultValue(0)]
        public int UnknownItemCount { get; set; }

        [DefaultValue(0)]
        public int ScanErrorCount { get; set; }

        [DefaultValue(0)]
        public int ScanMissCount { get; set; }

        [DefaultValue(false)]
        public bool PreventRescan { get; set; }

        [DefaultValue(false)]
        public bool AssistanceRequested { get; set; }

        [DefaultValue(false)]
        public bool MultipleHandsetsConfirmed { get; set; }

        [DefaultValue(false)]
        public bool RescanRequired { get; set; }

        [DefaultValue(false)]
        public bool FullRescan { get; set; }
        public string TicketId { get; set; }

        [DefaultValue(0)]
        public int PaymentType { get; set; }

        public string PaymentData { get; set; }

        public string ShoppingTripInfoId { get; set; }
    }
}
