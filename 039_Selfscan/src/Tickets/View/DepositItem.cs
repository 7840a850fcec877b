using Selfscan.Tickets.Snapshots;

namespace Selfscan.Tickets.View
{
    /// <summary>
    /// Represents a deposit item in the shopping ticket.
    /// </summary>
    public sealed class DepositItem : ComparisonItemBase
    {

        #region Constructors

        /// <summary>
        /// Create a new deposit item.
        /// </summary>
        /// <param name="workItem">The work item the deposit item is created from.</param>
        internal DepositItem(WorkItem workItem) : base(workItem)
        {
            Price = SnapshotPrice.FromWorkItem(workItem);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Get the deposit item price.
        /// </summary>
        public SnapshotPrice Price { get; private set; }

        #endregion

    }

}
