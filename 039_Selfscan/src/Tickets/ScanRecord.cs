/*
 * Captures one scan: when it happened, the barcode read, the resolved item with its additional
 * items, packaging, quantity and container, plus a generated GUID identifier and a derived list of
 * individual items.
 */
using System;
using System.Collections.Generic;
using Selfscan.Barcodes;
using Selfscan.Items;
using Selfscan.Tickets.Calculation;


namespace Selfscan.Tickets
{
    public sealed class ScanRecord
    {
        public ScanRecord(DateTime scanned, ItemBarcode scannedBarcode, Item item, IEnumerable<Item> additionalItems, Packaging packaging, int quantity, Item container)
        {
            Guid = System.Guid.NewGuid().ToString();

            Scanned = scanned;
            ScannedBarcode = scannedBarcode;

            Item = item;
            // Copies the sequence into a new list and exposes it read-only, so later changes to
            // the caller's collection do not show here.
            AdditionalItems = new List<Item>(additionalItems).AsReadOnly();
            Quantity = quantity;
            Container = container;
            // CreateIndividualItems receives this partly built record after Item, AdditionalItems,
            // Quantity and Container are set but before Packaging is assigned.
            IndividualItems = Calculation.IndividualItem.CreateIndividualItems(this);

            Packaging = packaging;
        }

        public string Guid { get; internal set; }

        public DateTime Scanned { get; private set; }

        public ItemBarcode ScannedBarcode { get; private set; }

        public Item Item { get; private set; }

        public IList<Item> AdditionalItems { get; private set; }

        public Packaging Packaging { get; private set; }

        public int Quantity { get; private set; }

        public Item Container { get; private set; }

        internal IList<IndividualItem> IndividualItems { get; private set; }

        public string Source { get; set; }
    }
}
