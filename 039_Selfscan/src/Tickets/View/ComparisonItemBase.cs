namespace Selfscan.Tickets.View
{
    /// <summary>
    /// Provides the base of an item in a ticket snapshot, taken from the priced item of the ticket or of the
    /// comparison ticket.
    /// </summary>
    public abstract class ComparisonItemBase : ItemBase
    {
        internal ComparisonItemBase(WorkItem workItem)
            : base(workItem.Barcode, workItem.ItemType, workItem.ScanRecord, workItem.Item, workItem.ShortDescription, workItem.LongDescription, workItem.Expires)
        {
        }
    }
}
