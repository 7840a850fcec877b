using System;

namespace Velrenia.Selfscan.View
{
    /// <summary>
    /// Controls how display items are put together for a view.
    /// </summary>
    [Flags]
    public enum Compression
    {
        /// <summary>
        /// Returns one <see cref="DisplayItem"/> for each <see cref="Item"/> within the <see cref="TicketView.Ticket" />.
        /// </summary>
        None = 0,

        /// <summary>
        /// Returns one <see cref="DisplayItem"/> for each <see cref="Item"/> within the <see cref="TicketView.Ticket" />
        /// while combining all adjacent <see cref="Velrenia.Selfscan.ItemType.Additional"/> items with the previous display item.
        /// </summary>
        IntegrateAdditionalItems = 1,

        /// <summary>
        /// Returns one <see cref="DisplayItem"/> for each <see cref="Item"/> within the <see cref="TicketView.Ticket" />
        /// while combining all adjacent <see cref="Velrenia.Selfscan.ItemType.Container"/> items with the previous display item.
        /// </summary>
        IntegrateContainerItems = 2,

        /// <summary>
        /// Returns one <see cref="DisplayItem"/> for each <see cref="Item"/> within the <see cref="TicketView.Ticket" />
        /// while combining <see cref="Velrenia.Selfscan.ItemType.Regular"/> items that
        /// derive from the same <see cref="ScanEntry"/>.
        /// </summary>
        CompressMultipacks = 4,

        /// <summary>
        /// Returns one <see cref="DisplayItem"/> for each <see cref="Item"/> within the <see cref="TicketView.Ticket" />
        /// while combining <see cref="Velrenia.Selfscan.ItemType.Regular"/> items that
        /// derive from the same <see cref="ScanEntry"/>.
        /// </summary>
        [Obsolete("Use " + nameof(CompressMultipacks))]
        CompressScanEntries = 4,

        /// <summary>
        /// Returns one <see cref="DisplayItem"/> for <see cref="Item"/> within the <see cref="TicketView.Ticket" />
        /// while combining <see cref="Velrenia.Selfscan.ItemType.Container"/> items that
        /// derive from the same <see cref="ScanEntry"/> with the previous item.
        /// <para>Example,
        /// the following are displayed as "2 Eggs"; individually as the product is "Egg" and collectively as
        /// an "Egg Carton"</para>
        /// </summary>
        CombineItems = 8,

        /// <summary>
        /// Returns one <see cref="DisplayItem"/> for <see cref="Item"/> within the <see cref="TicketView.Ticket" />
        /// while combining <see cref="Velrenia.Selfscan.ItemType.Container"/> items that
        /// derive from the same <see cref="ScanEntry"/> 
        /// with the corresponding <see cref="Velrenia.Selfscan.ItemType.Additional"/> item 
        /// if the scan entries follow each other.
        /// <para>Example,
        /// the following are displayed as "2 Salt"; given salt belongs to butter and there is a butter container (Egg Carton)</para>
        /// </summary>
        CombineAll = 16,

        /// <summary>
        /// Returns display items whose <see cref="Velrenia.Dto.ActivatedTicketPromotion"/> have been structured such that
        /// they may be traversed in natural order so that all promotion targets occur after the promotion source.
        /// </summary>
        GroupPromotionSets = 64,
    }
}
