/*
 * One line of a ticket view: a run of items that the compression strategy gave the same display id.
 * The items of the run's own type make up the line (quantity, price and descriptions come from them
 * through SnapshotItem); additional items are grouped by product and container items kept apart, so
 * that a view can show them with their main item.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velrenia.Selfscan.View
{
    /// <summary>
    /// Represents a line of a <see cref="Snapshot"/>.
    /// </summary>
    public sealed class DisplayItem : SnapshotItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayItem"/> class.
        /// </summary>
        /// <param name="id">The display id.</param>
        /// <param name="itemType">The type of the items that make up the line.</param>
        /// <param name="items">The items that make up the line.</param>
        /// <param name="additionalItems">The additional items, one run per product.</param>
        /// <param name="containerItems">The container items.</param>
        /// <param name="availablePromotions">The promotions available for the items.</param>
        /// <param name="activatedPromotions">The promotions the items activated.</param>
        public DisplayItem(string id, ItemType itemType, IEnumerable<Item> items, IEnumerable<IList<Item>> additionalItems, IEnumerable<Item> containerItems, IEnumerable<Promotion> availablePromotions, IEnumerable<ActivatedPromotion> activatedPromotions)
            : base(itemType, items)
        {
            this.Id = id;
            this.AdditionalItems = additionalItems.Select(run => new SnapshotItem(ItemType.Additional, run)).ToList().AsReadOnly();
            var containers = new List<Item>(containerItems);
            this.ContainerItem = containers.Count > 0 ? new SnapshotItem(ItemType.Container, containers) : null;
            this.ScanEntries = this.Items.Select(item => item.ScanEntry).Distinct().ToList().AsReadOnly();
            this.AvailablePromotions = new List<Promotion>(availablePromotions).AsReadOnly();
            this.ActivatedPromotions = new List<ActivatedPromotion>(activatedPromotions).AsReadOnly();
        }

        /// <summary>
        /// Gets the display id.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the scan entries of the line's items, in ticket order.
        /// </summary>
        public IList<ScanEntry> ScanEntries { get; private set; }

        public IList<SnapshotItem> AdditionalItems { get; private set; }

        /// <summary>
        /// Gets the container items, or null if there are none.
        /// </summary>
        public SnapshotItem ContainerItem { get; private set; }

        public IList<Promotion> AvailablePromotions { get; private set; }

        public IList<ActivatedPromotion> ActivatedPromotions { get; private set; }
    }
}
