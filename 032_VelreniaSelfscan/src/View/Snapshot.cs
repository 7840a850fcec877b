using System.Collections.Generic;
using System.Linq;

namespace Velrenia.Selfscan.View
{
    /// <summary>
    /// Represents a ticket as its view shows it at one version: the display items in ticket order and
    /// the promotions activated by the whole ticket.
    /// </summary>
    public sealed class Snapshot
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Snapshot"/> class.
        /// </summary>
        /// <param name="ticket">The ticket.</param>
        /// <param name="displayItems">The display items.</param>
        /// <param name="ticketPromotions">The promotions activated by the whole ticket.</param>
        public Snapshot(ITicket ticket, IEnumerable<DisplayItem> displayItems, IEnumerable<ActivatedPromotion> ticketPromotions)
        {
            this.DisplayItems = new List<DisplayItem>(displayItems).AsReadOnly();
            this.TicketPromotions = new List<ActivatedPromotion>(ticketPromotions).AsReadOnly();
            this.Points = ticket.Items.Sum(item => item.Price.ItemPoints + item.Price.PromotionPoints) + this.TicketPromotions.Sum(promotion => promotion.Points);
        }

        public IList<DisplayItem> DisplayItems { get; private set; }

        public IList<ActivatedPromotion> TicketPromotions { get; private set; }

        /// <summary>
        /// Gets the points the ticket earns: those of its items and of the ticket promotions.
        /// </summary>
        public int Points { get; private set; }

        /// <summary>
        /// Gets the display item with the given display id.
        /// </summary>
        /// <exception cref="System.ArgumentException"><paramref name="id"/> is null or empty.</exception>
        public bool TryGetDisplayItem(string id, out DisplayItem item)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentException("The display id is null or empty.", nameof(id));
            }

            item = this.DisplayItems.FirstOrDefault(displayItem => displayItem.Id == id);
            return item != null;
        }
    }
}
