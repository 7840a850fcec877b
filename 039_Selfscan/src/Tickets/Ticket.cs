using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Selfscan.Barcodes;
using Selfscan.Items;
using Selfscan.Items.Validation;
using Selfscan.Promotions;
using Selfscan.Settings;
using Selfscan.Tickets.Calculation;
using Selfscan.Tickets.View;
using Selfscan.Trip;

namespace Selfscan.Tickets
{
    /// <summary>
    /// The shopping ticket of a trip: the scan records in the order they were added.
    /// </summary>
    public sealed class Ticket : IEnumerable<ScanRecord>
    {
        private readonly List<ScanRecord> records = new List<ScanRecord>();
        private readonly IItemValidationRule[] validationRules;
        private List<IPromotionItem> promotionItems = new List<IPromotionItem>();

        /// <summary>
        /// Creates an empty ticket whose scans must fit the packagings defined on their items.
        /// </summary>
        /// <param name="trip">The shopping trip the ticket belongs to.</param>
        /// <param name="settings">The ticket settings.</param>
        public Ticket(ShoppingTrip trip, TicketSettings settings)
            : this(trip, settings, new PackagingValidationRule())
        {
        }

        private Ticket(ShoppingTrip trip, TicketSettings settings, IItemValidationRule packagingRule)
        {
            ShoppingTrip = trip;
            Settings = settings;
            validationRules = new IItemValidationRule[]
            {
                new AllowScanValidationRule(),
                new ExpirationDateValidationRule(),
                new QuantityValidationRule(),
                new UniqueBarcodeValidationRule(),
                new UniqueGroupValidationRule(),
                packagingRule
            };
        }

        /// <summary>
        /// Creates an empty end-of-ticket ticket: a scan without packaging is accepted for an item that has packagings.
        /// </summary>
        /// <param name="trip">The shopping trip the ticket belongs to.</param>
        /// <param name="settings">The ticket settings.</param>
        /// <returns>The ticket.</returns>
        public static Ticket CreateEotTicket(ShoppingTrip trip, TicketSettings settings)
        {
            return new Ticket(trip, settings, new EotPackagingValidationRule());
        }

        /// <summary>
        /// Gets the shopping trip the ticket belongs to.
        /// </summary>
        public ShoppingTrip ShoppingTrip { get; private set; }

        /// <summary>
        /// Gets the ticket settings.
        /// </summary>
        public TicketSettings Settings { get; private set; }

        /// <summary>
        /// Gets the number of scan records.
        /// </summary>
        public int Count
        {
            get { return records.Count; }
        }

        /// <summary>
        /// Adds a scan of an item barcode to the ticket.
        /// </summary>
        /// <param name="barcode">The scanned barcode.</param>
        /// <param name="scanned">When the barcode was scanned.</param>
        /// <param name="quantity">The number of items scanned.</param>
        /// <param name="packaging">The packaging scanned with the item.</param>
        /// <returns>The result, with the added scan record on success.</returns>
        public AddToTicketResponse Add(ItemBarcode barcode, DateTime scanned, int quantity, Packaging packaging)
        {
            Item item;
            GetItemDefinitionResult found;
            List<Item> additionalItems;
            Item container = null;

            using (var context = new CalculationContext(ShoppingTrip, Settings))
            {
                found = ItemFactory.CreateItem(context, scanned, barcode, packaging, out item);
                if (found != GetItemDefinitionResult.Success)
                {
                    // Both enumerations give the lookup results the same values.
                    return new AddToTicketResponse((AddToTicketResult)found, null);
                }

                var parameters = new ItemValidationParameters(this, barcode, item, scanned, quantity, packaging);
                foreach (var rule in validationRules)
                {
                    var result = rule.Validate(parameters);
                    if (result != AddToTicketResult.Success)
                    {
                        return new AddToTicketResponse(result, null);
                    }
                }

                additionalItems = new List<Item>(ItemFactory.CreateAdditionalItems(context, item.Definition));

                if ((packaging.Type == PackageType.Container || packaging.Type == PackageType.FullContainerItem) && packaging.ContainerReference != ItemReference.None)
                {
                    found = ItemFactory.CreateItem(context, scanned, packaging.ContainerReference, Packaging.None, out container);
                    if (found != GetItemDefinitionResult.Success)
                    {
                        return new AddToTicketResponse((AddToTicketResult)found, null);
                    }
                }
            }

            var record = new ScanRecord(scanned, barcode, item, additionalItems, packaging, quantity, container);
            records.Add(record);
            return new AddToTicketResponse(AddToTicketResult.Success, record);
        }

        /// <summary>
        /// Adds a scan record under a known identifier, such as one read back from a stored ticket.
        /// </summary>
        /// <param name="id">The identifier of the scan record.</param>
        /// <param name="scanned">When the barcode was scanned.</param>
        /// <param name="barcode">The scanned barcode.</param>
        /// <param name="packaging">The packaging scanned with the item.</param>
        /// <param name="quantity">The number of items scanned.</param>
        /// <returns>The result, with the added scan record on success.</returns>
        public AddToTicketResponse Add(string id, DateTime scanned, ItemBarcode barcode, Packaging packaging, int quantity)
        {
            var response = Add(barcode, scanned, quantity, packaging);
            if (response.Result == AddToTicketResult.Success && !string.IsNullOrEmpty(id))
            {
                response.AffectedRecord.Guid = id;
            }
            return response;
        }

        /// <summary>
        /// Adds one item that the store does not know, described by its barcode.
        /// </summary>
        /// <param name="barcode">The scanned barcode text.</param>
        /// <returns>The result, with the added scan record on success.</returns>
        public AddToTicketResponse AddUnknownItem(string barcode)
        {
            var itemBarcode = new ItemBarcode(barcode);
            itemBarcode.SetValue("Type", ItemConstructionType.Unknown);
            return Add(itemBarcode, DateTime.Now, 1, Packaging.None);
        }

        /// <summary>
        /// Counts the items now on the ticket as already seen by the promotion provider, so that the next
        /// promotion computation passes them as unchanged rather than as added.
        /// </summary>
        internal void MapPreviousPromotionItems()
        {
            promotionItems = GetPromotionItems();
        }

        internal static IEnumerable<IndividualItem> GetIndividualItems(ScanRecord record)
        {
            return record.IndividualItems;
        }

        /// <summary>
        /// Prices every individual item of the ticket: the price before promotions, the promotions the store's
        /// provider matches, the modifiers that follow promotions and the net price rounding.
        /// </summary>
        /// <param name="context">The calculation context.</param>
        /// <param name="language">The shopper's language for the item descriptions.</param>
        /// <returns>The priced items, in ticket order, and the ticket promotions.</returns>
        internal WorkTicket CreateWorkTicketCoop(CalculationContext context, string language)
        {
            IList<IPromotionMatch> ticketMatches = new List<IPromotionMatch>();
            var computePromotions = Settings.ComputePromotions && context.PromotionProvider != null;
            if (computePromotions)
            {
                var current = GetPromotionItems();
                var added = current.Except(promotionItems).ToList();
                var unchanged = current.Intersect(promotionItems).ToList();
                var removed = promotionItems.Except(current).ToList();
                context.PromotionProvider.ComputePromotions(added, unchanged, removed, out ticketMatches);
                promotionItems = current;
            }

            var defaultLanguage = ShoppingTrip.Store.DefaultLanguage;
            var items = new List<WorkItem>();
            foreach (var individualItem in records.SelectMany(r => r.IndividualItems))
            {
                var price = individualItem.Item.IntermediatePrice.PrePromotionPrice.Copy();
                if (computePromotions)
                {
                    price.ApplyPromotions(context, individualItem.Promotions);
                }
                price.ApplyModifiers(context, individualItem.Item.IntermediatePrice.PostPromotionModifiers);
                price.ApplyNetPriceRounding(context);

                var definition = individualItem.Item.Definition;
                string shortDescription, longDescription;
                definition.TryGetDescription(ItemDescriptionType.Short, language, defaultLanguage, out shortDescription);
                definition.TryGetDescription(ItemDescriptionType.Long, language, defaultLanguage, out longDescription);

                items.Add(new WorkItem(individualItem, shortDescription, longDescription, price, definition.Expires));
            }

            var netTotal = items.Sum(i => i.Price.NetPrice);
            var ticketPromotions = new List<WorkPromotion>();
            foreach (var match in ticketMatches)
            {
                ticketPromotions.Add(CreateTicketPromotion(context, match, netTotal));
            }

            return WorkTicket.Create(items, ticketPromotions);
        }

        private static WorkPromotion CreateTicketPromotion(CalculationContext context, IPromotionMatch match, decimal netTotal)
        {
            decimal discount;
            switch (match.Type)
            {
                case PriceType.Points:
                    return new WorkPromotion(match, decimal.Zero, (int)CalculationContext.RoundAwayFromZero(match.Value));
                case PriceType.PercentagePriceReduction:
                    discount = (netTotal * match.Value) / 100;
                    break;
                default:
                    discount = match.Value;
                    break;
            }

            if ((context.Settings.RoundingMoments & RoundingOpportunity.RoundDiscounts) == RoundingOpportunity.RoundDiscounts)
            {
                discount = context.RoundDiscount(discount);
            }
            return new WorkPromotion(match, discount, 0);
        }

        private List<IPromotionItem> GetPromotionItems()
        {
            return records.SelectMany(r => r.IndividualItems)
                .Where(i => Settings.AllowPromotionOnDeposit || (i.Type != ItemType.ItemDeposit && i.Type != ItemType.ContainerDeposit))
                .Cast<IPromotionItem>()
                .ToList();
        }

        /// <inheritdoc/>
        public IEnumerator<ScanRecord> GetEnumerator()
        {
            return records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
