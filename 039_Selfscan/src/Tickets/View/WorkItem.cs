/*
 * Wraps one IndividualItem as a ticket-view line and pairs it with its WorkPrice and display
 * state. Barcode, type, scan record and item go to the base class, Parent is copied from the item,
 * and Appearance starts as BaseTicket.
 */
using System;
using System.Diagnostics;

namespace Selfscan.Tickets.View {
  using Selfscan.Items;
  using Selfscan.Tickets.Calculation;
  using Selfscan.Tickets.Snapshots;

  [DebuggerDisplay("{ShortDescription}")]
  internal sealed class WorkItem : Selfscan.Tickets.View.ItemBase {
    internal WorkItem(IndividualItem item, string shortDescription, string longDescription, WorkPrice price, DateTime expires)
      : base(item.Barcode, item.Type, item.ScanRecord, item.Item, shortDescription, longDescription, expires) {
      this.IndividualItem = item;
      this.Parent = item.Parent;
      this.Price = price;
      this.Appearance = ItemAppearance.BaseTicket;
    }

    internal IndividualItem IndividualItem { get; private set; }
    internal IndividualItem Parent { get; private set; }
    internal WorkPrice Price { get; private set; }
    internal ItemAppearance Appearance { get; set; }
    internal WorkItem ComparisonItem { get; set; }

    internal object CloneItem()
    {
        // MemberwiseClone is shallow, so the clone shares the same WorkPrice and IndividualItem
        // with the original.
        return this.MemberwiseClone();
    }
  }
}
