/*
 * The processor a Ticket falls back to when it is given none: it keeps tickets on this device, in
 * one store that all its instances share, and knows no assortment. A scan entry becomes one
 * regular item per unit, unpriced and described by its barcode, which carries the entry's
 * attributes; the items of entries that a change leaves alone stay as they were. Every change gives
 * the ticket a new version and stores it, and a removed entry moves to RemovedEntries.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velrenia.Selfscan.Processing
{
    /// <summary>
    /// Processes tickets locally, without a server.
    /// </summary>
    public sealed class DefaultTicketProcessor : ITicketProcessor
    {
        private static readonly ConcurrentDictionary<string, TicketData> s_tickets = new ConcurrentDictionary<string, TicketData>();

        public TicketResult Create(TicketMetaData metaData, out TicketData after)
        {
            after = Store(new TicketData(UniqueIdGenerator.CreateUniqueId(), metaData));
            return TicketResult.Success;
        }

        public TicketResult Get(string id, out TicketData after)
        {
            return s_tickets.TryGetValue(id, out after) ? TicketResult.Success : TicketResult.TicketNotFound;
        }

        public TicketResponse Insert(TicketData before, int index, ScanEntry insert, out TicketData after)
        {
            var entries = new List<ScanEntry>(before.Entries);
            entries.Insert(index, insert);
            after = Store(Change(before, entries, before.RemovedEntries));
            return new TicketResponse(TicketResult.Success, insert);
        }

        public TicketResult RemoveAt(TicketData before, int index, out TicketData after)
        {
            var entries = new List<ScanEntry>(before.Entries);
            var removedEntries = new List<ScanEntry>(before.RemovedEntries) { entries[index] };
            entries.RemoveAt(index);
            after = Store(Change(before, entries, removedEntries));
            return TicketResult.Success;
        }

        public TicketResponse ModifyQuantity(TicketData before, int index, int quantity, out TicketData after)
        {
            var entries = new List<ScanEntry>(before.Entries);
            var entry = entries[index];
            entries[index] = new ScanEntry(entry.Id, entry.Timestamp, quantity, entry.Barcode, entry.Packaging, entry.Attributes);
            after = Store(Change(before, entries, before.RemovedEntries));
            return new TicketResponse(TicketResult.Success, entries[index]);
        }

        /// <summary>
        /// Gives the ticket as it would be with the entry added, without storing it.
        /// </summary>
        public TicketResponse PriceCheck(TicketData before, ScanEntry check, out TicketData priceCheck)
        {
            priceCheck = Change(before, before.Entries.Concat(new[] { check }), before.RemovedEntries);
            return new TicketResponse(TicketResult.Success, check);
        }

        /// <summary>
        /// Takes the given ticket as the one this device holds.
        /// </summary>
        public TicketResult Synchronize(TicketData before, out TicketData after)
        {
            after = Store(before);
            return TicketResult.Success;
        }

        /// <summary>
        /// The processor keeps no state of its own beside the ticket.
        /// </summary>
        public byte[] SerializeState(TicketMetaData metaData, object state)
        {
            return new byte[0];
        }

        public object DeserializeState(TicketMetaData metaData, byte[] stateData)
        {
            return null;
        }

        private static TicketData Store(TicketData ticket)
        {
            s_tickets[ticket.Id] = ticket;
            return ticket;
        }

        private static TicketData Change(TicketData before, IEnumerable<ScanEntry> entries, IEnumerable<ScanEntry> removedEntries)
        {
            var entryList = entries.ToList();
            var items = entryList.SelectMany(entry => GetItems(before, entry)).ToList();
            int version;
            var nextVersion = int.TryParse(before.Version, out version) ? version + 1 : 1;
            return new TicketData(before.Id, nextVersion.ToString(), before.MetaData, entryList, removedEntries, items, before.ActivatedTicketPromotions, before.Attributes, before.State, before.GetTags());
        }

        private static IEnumerable<Item> GetItems(TicketData before, ScanEntry entry)
        {
            var items = before.Items.Where(item => ReferenceEquals(item.ScanEntry, entry)).ToList();
            if (items.Count > 0)
            {
                return items;
            }

            var barcode = entry.Barcode.BarcodeString;
            var price = new Price(0m, 0m, 0m, 0m, 0m, 0m, 0, 0);
            return Enumerable.Range(0, entry.Quantity).Select(unit =>
                new Item(entry, ItemType.Regular, barcode, 0m, true, price, null, barcode, null, null, entry.Attributes, barcode, new Promotion[0], new ActivatedPromotion[0]));
        }
    }
}
