using Selfscan.Items;
using Selfscan.Tickets.Snapshots;
using System.Collections.Generic;

namespace Selfscan.Tickets.View
{
    /// <summary>
    /// Represents an item in a comparison ticket snapshot.
    /// </summary>
    public sealed class AdditionalItem : ComparisonItemBase
    {

        #region Constructors

        internal AdditionalItem(WorkItem workItem, IEnumerable<DepositItem> depositItems) : base(workItem)
        {
            DepositItems = new List<DepositItem>(depositItems).AsReadOnly();
            Price = SnapshotPrice.FromWorkItem(workItem);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the snapshot price for the item.
        /// </summary>
        public SnapshotPrice Price { get; private set; }

        /// <summary>
        /// Get a collection of deposit items in the ticket snapshot.
        /// </summary>
        public IList<DepositItem> DepositItems { get; private set; }

        #endregion

    }

}
