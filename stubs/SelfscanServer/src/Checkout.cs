/*
 * Part of the stand-in for the store's self-scan server: the store's checkouts, where trips end by
 * the rules of Data/Stores/{storeId}/Checkouts.json. The app sends the number of the checkout whose
 * end-of-trip barcode it scanned; a checkout that the store doesn't have refuses the trip. Every Nth
 * finished trip of a customer that the rules name is rescanned: the answer carries the barcode that
 * the checkout scans to take the trip over. Any other trip is paid there, and its receipt is kept for
 * GetDigitalReceipt.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.Selfscan;
using Velrenia.Selfscan.DTO;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = Selfscan.DTO.EndOfTicketResultDTO;
using PosTicketResultDTO = Selfscan.DTO.PosTicketResultDTO;
using RescanType = Velrenia.MyScan.Core.Selfscan.Baskets.Finish.RescanType;

namespace SelfscanServer
{
    public sealed class Checkout
    {
        private readonly StoreData _storeData;
        private readonly TicketEngine _engine;
        private readonly Dictionary<string, int> _finishedTrips = new Dictionary<string, int>();
        private readonly Dictionary<string, KeyValuePair<string, string>> _receipts = new Dictionary<string, KeyValuePair<string, string>>();
        private readonly object _lock = new object();

        public Checkout(StoreData storeData, TicketEngine engine)
        {
            _storeData = storeData;
            _engine = engine;
        }

        /// <summary>
        /// Ends a started trip at the checkout that the end properties name.
        /// </summary>
        /// <param name="ticketVersion">The version the app holds; null for any.</param>
        public EndOfTicketResultDTO EndTrip(string ticketId, string ticketVersion, ShoppingTripEndPropertiesDTO properties)
        {
            lock (_lock)
            {
                var ticket = _engine.GetStartedTicket(ticketId, ticketVersion);
                if (ticket == null)
                    return Result(TicketResult.TicketNotFound, null);

                var rules = _storeData.Read<Rules>(_storeData.GetStoreFile(ticket.MetaData.StoreId, "Checkouts", ".json"));
                if (rules == null)
                    return Result(TicketResult.ServiceUnavailable, null);

                if (!rules.Checkouts.Contains(properties.PosNumber))
                    return Result(TicketResult.Success, new PosTicketResultDTO { Result = false });

                var customer = ticket.MetaData.StoreId + "/" + ticket.MetaData.CustomerId;
                _finishedTrips.TryGetValue(customer, out var finished);
                var rescan = rules.RescanEveryNthTrip.TryGetValue(ticket.MetaData.CustomerId ?? "", out var nth) && nth > 0 && (finished + 1) % nth == 0;
                if (!_engine.EndTrip(ticket.Id, rescan ? "Rescan" : "Finished", "TripEnd"))
                    return Result(TicketResult.TicketNotFound, null);

                _finishedTrips[customer] = finished + 1;
                if (rescan)
                {
                    return Result(TicketResult.Success, new PosTicketResultDTO
                    {
                        RescanRequired = true,
                        RescanMessage = true,
                        FullRescan = true,
                        RescanReason = (int)RescanType.EveryXTicketFull,
                        PosRescanBarcode = rules.RescanBarcodePrefix + ticket.Id
                    });
                }

                var receiptId = UniqueIdGenerator.CreateUniqueId();
                _receipts[receiptId] = new KeyValuePair<string, string>(ticket.MetaData.CustomerId, WriteReceipt(ticket));
                return Result(TicketResult.Success, new PosTicketResultDTO { Result = true, ReceiptId = receiptId, TransferredTicketId = ticket.Id });
            }
        }

        /// <summary>
        /// Gets the receipt of a paid trip, for the customer who paid it.
        /// </summary>
        public ReceiptResultDto GetDigitalReceipt(string customerId, string receiptId)
        {
            lock (_lock)
            {
                return receiptId != null && _receipts.TryGetValue(receiptId, out var receipt) && receipt.Key == customerId
                    ? new ReceiptResultDto { Result = true, Receipt = new ReceiptDto { ReceiptData = receipt.Value } }
                    : new ReceiptResultDto { Result = false };
            }
        }

        /// <summary>
        /// Writes a receipt as text: a line per item with its price, then the total.
        /// </summary>
        private static string WriteReceipt(TicketDTO ticket)
        {
            var lines = ticket.Items.Select(item => string.Format(CultureInfo.InvariantCulture, "{0,-30}{1,10:0.00}", item.ShortDescription, item.Price.NetPrice));
            var total = string.Format(CultureInfo.InvariantCulture, "{0,-30}{1,10:0.00}", "Total", ticket.Items.Sum(item => item.Price.NetPrice));
            return string.Join("\n", lines.Append(total));
        }

        private static EndOfTicketResultDTO Result(TicketResult result, PosTicketResultDTO posTicketResult)
        {
            return new EndOfTicketResultDTO { TicketResult = result.ToString(), PosTicketResult = posTicketResult };
        }

        /// <summary>
        /// A store's checkout rules, Data/Stores/{storeId}/Checkouts.json.
        /// </summary>
        public sealed class Rules
        {
            /// <summary>
            /// The numbers of the store's checkouts.
            /// </summary>
            public int[] Checkouts { get; set; } = new int[0];

            /// <summary>
            /// By customer: every how many finished trips one is rescanned.
            /// </summary>
            public Dictionary<string, int> RescanEveryNthTrip { get; set; } = new Dictionary<string, int>();

            /// <summary>
            /// What the rescan barcode holds before the trip's ticket id.
            /// </summary>
            public string RescanBarcodePrefix { get; set; }
        }
    }
}
