/*
 * One state of a ticket as a processor hands it out: the model twin of TicketDTO. A processor never
 * changes it; every change gives a new instance with a new version. State is whatever the processor
 * keeps beside the model (the server processor keeps the TicketDTO that its deltas apply to).
 */
using System.Collections.Generic;
using System.Linq;
using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan.Processing
{
    /// <summary>
    /// Holds the data of a ticket at one version.
    /// </summary>
    public sealed class TicketData
    {
        private readonly string[] tags;

        /// <summary>
        /// Initializes a new, empty ticket at its first version.
        /// </summary>
        public TicketData(string id, TicketMetaData metaData)
            : this(id, "1", metaData, new ScanEntry[0], new ScanEntry[0], new Item[0], new ActivatedPromotion[0], new ReadOnlyAttributeCollection(), null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketData"/> class.
        /// </summary>
        public TicketData(string id, string version, TicketMetaData metaData, IEnumerable<ScanEntry> entries, IEnumerable<ScanEntry> removedEntries, IEnumerable<Item> items, IEnumerable<ActivatedPromotion> activatedTicketPromotions, ReadOnlyAttributeCollection attributes, object state, string[] tags)
        {
            this.Id = id;
            this.Version = version;
            this.MetaData = metaData;
            this.Entries = new List<ScanEntry>(entries).AsReadOnly();
            this.RemovedEntries = new List<ScanEntry>(removedEntries).AsReadOnly();
            this.Items = new List<Item>(items).AsReadOnly();
            this.ActivatedTicketPromotions = new List<ActivatedPromotion>(activatedTicketPromotions).AsReadOnly();
            this.Attributes = attributes;
            this.State = state;
            this.tags = tags;
        }

        public string Id { get; private set; }

        public string Version { get; private set; }

        public TicketMetaData MetaData { get; private set; }

        /// <summary>
        /// Gets the scan entries in ticket order.
        /// </summary>
        public IList<ScanEntry> Entries { get; private set; }

        public IList<ScanEntry> RemovedEntries { get; private set; }

        /// <summary>
        /// Gets the items that the scan entries resulted in.
        /// </summary>
        public IList<Item> Items { get; private set; }

        public IList<ActivatedPromotion> ActivatedTicketPromotions { get; private set; }

        public ReadOnlyAttributeCollection Attributes { get; private set; }

        /// <summary>
        /// Gets the processor's own data for this ticket.
        /// </summary>
        public object State { get; private set; }

        /// <summary>
        /// Gets the tags that came with the ticket, or null.
        /// </summary>
        public string[] GetTags()
        {
            return this.tags == null ? null : (string[])this.tags.Clone();
        }

        /// <summary>
        /// Counts the items of the given types.
        /// </summary>
        public int GetItemCount(IEnumerable<ItemType> itemTypes)
        {
            return this.Items.Count(item => itemTypes.Contains(item.ItemType));
        }
    }
}
