using System;
using Selfscan.Items;

namespace Selfscan.Tickets.View
{
    /// <summary>
    /// Provides the base of an item in a ticket view: one individual item of a scan record.
    /// </summary>
    public abstract class ItemBase
    {
        internal ItemBase(string barcode, ItemType itemType, ScanRecord scanRecord, Item item, string shortDescription, string longDescription, DateTime expires)
        {
            Barcode = barcode;
            ItemType = itemType;
            ScanRecord = scanRecord;
            Item = item;
            ShortDescription = shortDescription;
            LongDescription = longDescription;
            Expires = expires;
        }

        /// <summary>
        /// Gets the barcode: the scanned barcode for a main item, the item identity otherwise.
        /// </summary>
        public string Barcode { get; private set; }

        /// <summary>
        /// Gets the role of the item in its scan record.
        /// </summary>
        public ItemType ItemType { get; private set; }

        /// <summary>
        /// Gets the scan record the item belongs to.
        /// </summary>
        public ScanRecord ScanRecord { get; private set; }

        /// <summary>
        /// Gets the item.
        /// </summary>
        public Item Item { get; private set; }

        /// <summary>
        /// Gets the short item description.
        /// </summary>
        public string ShortDescription { get; private set; }

        /// <summary>
        /// Gets the long item description.
        /// </summary>
        public string LongDescription { get; private set; }

        /// <summary>
        /// Gets the UTC expiry date and time of the item.
        /// </summary>
        public DateTime Expires { get; private set; }
    }
}
