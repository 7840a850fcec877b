using System.Collections.Generic;

namespace Selfscan.Tickets.View
{
    /// <summary>
    /// Represents a shopping ticket snapshot.
    /// </summary>
    public sealed class Snapshot : TicketBase
    {

        #region Constructors

        /// <summary>
        /// Create a new shopping ticket snapshot.
        /// </summary>
        /// <param name="ticket">The ticket the snapshot is taken from.</param>
        /// <param name="records">The shopping ticket records.</param>
        /// <param name="ticketPromotions">Promotions applicable to the ticket.</param>
        public Snapshot(TicketBase ticket, IEnumerable<SnapshotRecord> records, IEnumerable<SnapshotPromotion> ticketPromotions) : base(ticket)
        {
            Records = new List<SnapshotRecord>(records).AsReadOnly();
            TicketPromotions = new List<SnapshotPromotion>(ticketPromotions).AsReadOnly();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the ticket records.
        /// </summary>
        public IList<SnapshotRecord> Records { get; private set; }

        /// <summary>
        /// Get the ticket promotions.
        /// </summary>
        public IList<SnapshotPromotion> TicketPromotions { get; private set; }

        #endregion

    }

}
