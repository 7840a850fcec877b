using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Core.Selfscan.Baskets.Data;
using Velrenia.Selfscan.View;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.View
{
    /// <summary>
    /// A view of a basket over the ticket view of its ticket. The compression decides which items
    /// of the ticket share a row; the rows are read from the ticket each time they are asked for.
    /// </summary>
    internal abstract class AbstractBasketView : IBasketView
    {
        private readonly Compression _compression;

        protected AbstractBasketView(Compression compression)
        {
            _compression = compression;
        }

        /// <summary>
        /// The ticket view of the basket's ticket, or null before the view is initialized.
        /// </summary>
        public TicketView TicketView { get; private set; }

        public IEnumerable<ViewItem> Items => TicketView == null
            ? Enumerable.Empty<ViewItem>()
            : ItemMapper.MapViewItems(this, TicketView.Snapshot.DisplayItems);

        public IEnumerable<ActivatedPromotion> ActivatedPromotions => TicketView == null
            ? Enumerable.Empty<ActivatedPromotion>()
            : TicketView.Snapshot.TicketPromotions.Select(promo => new ActivatedPromotion(promo.Promotion.Id, promo.Promotion.ShortDescription,
                promo.Promotion.LongDescription, promo.Discount, promo.Points)).ToList();

        public Price Price => Price.Sum(Items.Select(item => item.Price));

        public int TotalItems => Items.Count();

        public int TotalQuantity => Items.Sum(item => item.Quantity);

        public void Initialize(IBasketData basketData)
        {
            if (!(basketData is BasketData data) || data.Ticket == null)
            {
                throw new ArgumentException($"Argument {nameof(basketData)} holds no ticket.", nameof(basketData));
            }

            TicketView = new TicketView(data.Ticket, _compression);
        }
    }
}
