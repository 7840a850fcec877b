using Selfscan.Promotions;
using Selfscan.Tickets.Snapshots;
using System.Collections.Generic;

namespace Selfscan.Tickets.View
{
    /// <summary>
    /// Represents an item in the shopping ticket snapshot.
    /// </summary>
    public sealed class MainItem : ComparisonItemBase
    {

        #region Constructors

        internal MainItem(WorkItem workItem, IEnumerable<DepositItem> depositItems, IEnumerable<AdditionalItem> additionalItems) : base(workItem)
        {
            DepositItems = new List<DepositItem>(depositItems).AsReadOnly();
            AdditionalItems = new List<AdditionalItem>(additionalItems).AsReadOnly();
            Appearance = workItem.Appearance;
            Price = SnapshotPrice.FromWorkItem(workItem);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the snapshot price for the item.
        /// </summary>
        public SnapshotPrice Price { get; private set; }

        /// <summary>
        /// Get the GUI appearance of the item.
        /// </summary>
        public ItemAppearance Appearance { get; private set; }

        public IList<DepositItem> DepositItems { get; private set; }

        public IList<AdditionalItem> AdditionalItems { get; private set; }

        #endregion

    }

}
