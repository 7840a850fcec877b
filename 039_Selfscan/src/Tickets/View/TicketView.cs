using System.Collections.Generic;
using System.Linq;
using Selfscan.Items;
using Selfscan.Promotions;
using Selfscan.Tickets.Calculation;
using Selfscan.Tickets.Snapshots;
using Selfscan.Tickets.View.Combine;

namespace Selfscan.Tickets.View
{
    /// <summary>
    /// Shows a ticket, optionally against a comparison ticket, as a snapshot of records in which the
    /// compression joins items.
    /// </summary>
    public sealed class TicketView
    {
        // Each compression flag with the relationship that joins two items under it.
        private static readonly KeyValuePair<TicketCompression, IItemRelationship>[] Relationships =
        {
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.IntegrateItemDeposit, new IntegrateItemDeposit()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.IntegrateContainerDeposit, new IntegrateContainerDeposit()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.IntegrateAdditionalItems, new IntegrateAdditionalItems()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.IntegrateContainers, new IntegrateContainer()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.CombineEqualItems, new CombineEqualItemsIntra()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.CombineAnyEqualItems, new CombineEqualItemsInter()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.CombineEqualScanRecords, new CombineEqualItemsExtra()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.CombineFullContainers, new CombineFullContainers()),
            new KeyValuePair<TicketCompression, IItemRelationship>(TicketCompression.CombineMultiPackItems, new CombineMultipacks())
        };

        private readonly TicketCompression compression;
        private Snapshot snapshot;

        /// <summary>
        /// Creates a view of a ticket.
        /// </summary>
        /// <param name="ticket">The ticket.</param>
        /// <param name="comparisonTicket">The ticket to compare with, or null.</param>
        /// <param name="compression">How items are joined in the snapshot.</param>
        /// <param name="language">The shopper's language for the item descriptions.</param>
        public TicketView(Ticket ticket, Ticket comparisonTicket, TicketCompression compression, string language)
        {
            Ticket = ticket;
            ComparisonTicket = comparisonTicket;
            Language = language;
            this.compression = compression;
        }

        /// <summary>
        /// Gets the ticket.
        /// </summary>
        public Ticket Ticket { get; private set; }

        /// <summary>
        /// Gets the ticket compared with, or null.
        /// </summary>
        public Ticket ComparisonTicket { get; private set; }

        /// <summary>
        /// Gets the shopper's language.
        /// </summary>
        public string Language { get; private set; }

        /// <summary>
        /// Gets the last snapshot created, creating one if there is none.
        /// </summary>
        public Snapshot Snapshot
        {
            get { return snapshot ?? CreateSnapshot(); }
        }

        /// <summary>
        /// Prices the ticket and the comparison ticket and creates their snapshot.
        /// </summary>
        /// <returns>The snapshot.</returns>
        public Snapshot CreateSnapshot()
        {
            using (var context = new CalculationContext(Ticket.ShoppingTrip, Ticket.Settings))
            {
                var workTicket = Ticket.CreateWorkTicketCoop(context, Language);
                var comparisonWorkTicket = ComparisonTicket == null ? null : ComparisonTicket.CreateWorkTicketCoop(context, Language);
                return CreateSnapshot(workTicket, comparisonWorkTicket);
            }
        }

        /// <summary>
        /// Creates the snapshot of priced tickets. Items of the ticket that the comparison ticket also holds
        /// appear on both; items only the comparison ticket holds are shown, but do not count in the totals.
        /// </summary>
        internal Snapshot CreateSnapshot(WorkTicket workTicket, WorkTicket comparisonWorkTicket)
        {
            var items = Compare(workTicket, comparisonWorkTicket);
            var ticket = WorkTicket.Create(items, workTicket.TicketPromotions);
            var records = Combine(items).Select(CreateRecord).ToList();
            snapshot = new Snapshot(ticket, records, CombinePromotions(ticket.TicketPromotions));
            return snapshot;
        }

        /// <summary>
        /// Determines whether two items are the same product at the same gross price.
        /// </summary>
        /// <param name="x">An item, or null.</param>
        /// <param name="y">Another item, or null.</param>
        /// <returns>True if both are null or both are the same product at the same gross price.</returns>
        public static bool AreEqual(Item x, Item y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            return x.Definition.Equals(y.Definition) && x.GrossSalePrice == y.GrossSalePrice;
        }

        private List<WorkItem> Compare(WorkTicket workTicket, WorkTicket comparisonWorkTicket)
        {
            var items = workTicket.Items.Select(i => (WorkItem)i.CloneItem()).ToList();
            if (comparisonWorkTicket == null)
            {
                return items;
            }

            var unmatched = new List<WorkItem>(comparisonWorkTicket.Items);
            foreach (var item in items)
            {
                var match = unmatched.FirstOrDefault(c => AreComparable(c.ItemType, item.ItemType) && AreEqual(c.Item, item.Item));
                if (match != null)
                {
                    unmatched.Remove(match);
                    item.Appearance = ItemAppearance.Both;
                    item.ComparisonItem = match;
                }
            }

            foreach (var comparisonItem in unmatched)
            {
                var item = (WorkItem)comparisonItem.CloneItem();
                item.Appearance = ItemAppearance.ComparedTicket;
                items.Add(item);
            }
            return items;
        }

        private bool AreComparable(ItemType x, ItemType y)
        {
            if (x == y)
            {
                return true;
            }
            return Ticket.Settings.CompareMainItemsWithAdditionalItems
                && (x == ItemType.MainItem || x == ItemType.AdditionalItem)
                && (y == ItemType.MainItem || y == ItemType.AdditionalItem);
        }

        private List<Group> Combine(List<WorkItem> items)
        {
            var relationships = Relationships.Where(r => (compression & r.Key) == r.Key).Select(r => r.Value).ToList();
            var groups = new List<Group>();
            var placed = new List<KeyValuePair<Node, Group>>();

            foreach (var item in items)
            {
                if (TryIntegrate(item, relationships, placed))
                {
                    continue;
                }

                var node = new Node(item);
                var group = TryCombine(item, relationships, groups);
                if (group == null)
                {
                    group = new Group();
                    groups.Add(group);
                }
                group.Items.Add(node);
                placed.Add(new KeyValuePair<Node, Group>(node, group));
            }
            return groups;
        }

        // Puts an item into the item above it that it belongs to: a deposit, an additional item or a container.
        private static bool TryIntegrate(WorkItem item, List<IItemRelationship> relationships, List<KeyValuePair<Node, Group>> placed)
        {
            foreach (var relationship in relationships)
            {
                if (relationship.ParentItemLocation != ParentItemLocation.Above || !relationship.IsEligibleAsChild(item))
                {
                    continue;
                }

                for (var index = placed.Count - 1; index >= 0; index--)
                {
                    var parent = placed[index];
                    if (!relationship.IsParent(parent.Key.Item, item))
                    {
                        continue;
                    }

                    switch (item.ItemType)
                    {
                        case ItemType.ItemDeposit:
                        case ItemType.ContainerDeposit:
                            parent.Key.Deposits.Add(item);
                            return true;
                        case ItemType.AdditionalItem:
                            var additional = new Node(item);
                            parent.Key.Additionals.Add(additional);
                            placed.Add(new KeyValuePair<Node, Group>(additional, parent.Value));
                            return true;
                        default:
                            var container = new Node(item);
                            parent.Value.Containers.Add(container);
                            placed.Add(new KeyValuePair<Node, Group>(container, parent.Value));
                            return true;
                    }
                }
            }
            return false;
        }

        // Finds the group of equal items that the item joins; the group moves down to the item.
        private static Group TryCombine(WorkItem item, List<IItemRelationship> relationships, List<Group> groups)
        {
            foreach (var relationship in relationships)
            {
                if (relationship.ParentItemLocation != ParentItemLocation.Below)
                {
                    continue;
                }

                for (var index = groups.Count - 1; index >= 0; index--)
                {
                    var group = groups[index];
                    var head = group.Items[0].Item;
                    if (relationship.IsEligibleAsChild(head) && relationship.IsParent(item, head))
                    {
                        groups.RemoveAt(index);
                        groups.Add(group);
                        return group;
                    }
                }
            }
            return null;
        }

        private static SnapshotRecord CreateRecord(Group group)
        {
            var head = group.Items[0].Item;
            var workItems = group.Items.Concat(group.Containers).SelectMany(n => n.GetWorkItems()).ToList();
            var onTicket = workItems.Where(i => (i.Appearance & ItemAppearance.BaseTicket) == ItemAppearance.BaseTicket).ToList();
            var prices = onTicket.Select(SnapshotPrice.FromWorkItem).ToList();
            var price = new SnapshotPrice(
                prices.Sum(p => p.GrossPrice),
                prices.Sum(p => p.NetPrice),
                prices.Sum(p => p.ItemDiscount),
                prices.Sum(p => p.LiquidationDiscount),
                prices.Sum(p => p.PromotionDiscount),
                prices.Sum(p => p.Deposit),
                prices.Sum(p => p.ItemPoints),
                prices.Sum(p => p.PromotionPoints),
                CombinePromotions(onTicket.SelectMany(i => i.Price.Promotions)));
            var availablePromotions = group.Items.SelectMany(n => n.Item.Item.AvailablePromotions)
                .GroupBy(p => p.PromotionId)
                .Select(p => p.First());

            return new SnapshotRecord(
                head.Barcode,
                head.ItemType,
                group.Items.Select(CreateMainItem),
                group.Containers.Select(CreateMainItem),
                group.Items.Count(n => (n.Item.Appearance & ItemAppearance.BaseTicket) == ItemAppearance.BaseTicket),
                group.Items.Count(n => (n.Item.Appearance & ItemAppearance.ComparedTicket) == ItemAppearance.ComparedTicket),
                head.ShortDescription,
                head.LongDescription,
                price,
                availablePromotions,
                workItems.Min(i => i.Expires));
        }

        private static MainItem CreateMainItem(Node node)
        {
            return new MainItem(
                node.Item,
                node.Deposits.Select(d => new DepositItem(d)),
                node.Additionals.Select(a => new AdditionalItem(a.Item, a.Deposits.Select(d => new DepositItem(d)))));
        }

        private static IEnumerable<SnapshotPromotion> CombinePromotions(IEnumerable<WorkPromotion> promotions)
        {
            return promotions.GroupBy(p => p.Promotion.PromotionId).Select(p => WorkPromotion.Combine(p.First().Promotion, p));
        }

        // Records of the snapshot while they are being joined.
        private sealed class Group
        {
            public readonly List<Node> Items = new List<Node>();
            public readonly List<Node> Containers = new List<Node>();
        }

        // An item of a record with the deposits and additional items integrated into it.
        private sealed class Node
        {
            public readonly WorkItem Item;
            public readonly List<WorkItem> Deposits = new List<WorkItem>();
            public readonly List<Node> Additionals = new List<Node>();

            public Node(WorkItem item)
            {
                Item = item;
            }

            public IEnumerable<WorkItem> GetWorkItems()
            {
                return new[] { Item }.Concat(Deposits).Concat(Additionals.SelectMany(a => a.GetWorkItems()));
            }
        }
    }
}
