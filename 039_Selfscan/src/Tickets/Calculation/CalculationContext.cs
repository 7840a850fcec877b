/*
 * Holds the trip, promotion provider and ticket settings that price calculation reads, and
 * supplies shared helpers for it. Item definition lookups are delegated to the trip, and prices
 * and discounts are rounded to the configured unit. It also provides the modifier pruning that
 * IntermediatePrice relies on. IntermediatePrice first narrows modifiers with
 * FilterPriceModifiersByPriority and, after splitting them into pre- and post-promotion lists,
 * calls ComputePrePromotionPrice. That call drops modifiers shadowed by a price replacement and
 * applies the rest to a new WorkPrice. Apart from the three properties set at construction, the
 * helpers keep no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selfscan.Items;
using Selfscan.Promotions;
using Selfscan.Settings;
using Selfscan.Tickets.View;
using Selfscan.Trip;
using Selfscan.Barcodes;

namespace Selfscan.Tickets.Calculation
{
    /// <summary>
    /// Provides a context for performing calculations.
    /// </summary>
    public sealed class CalculationContext : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalculationContext"/> class.
        /// </summary>
        /// <param name="trip">The active shopping trip.</param>
        /// <param name="settings">The ticket settings to be used during the calculation.</param>
        public CalculationContext(ShoppingTrip trip, TicketSettings settings)
            : this(trip, trip.Store.PromotionProvider, settings)
        {
        }

        /// <summary>
        /// Takes the promotion provider explicitly instead of from the trip's store; a null
        /// provider is allowed and makes GetAvailablePromotions return no promotions.
        /// </summary>
        public CalculationContext(ShoppingTrip trip, IPromotionProvider promotionProvider, TicketSettings settings)
        {
            Trip = trip;
            Settings = settings;
            PromotionProvider = promotionProvider;
        }

        /// <summary>
        /// Gets the shopping trip associated with the calculation context.
        /// </summary>
        public ShoppingTrip Trip { get; private set; }
        public IPromotionProvider PromotionProvider { get; private set; }

        /// <summary>
        /// Gets the settings associated with the calculation context.
        /// </summary>
        public TicketSettings Settings { get; private set; }

        /// <summary>
        /// Gets the item definition corresponding to the specified datetime and barcode.
        /// </summary>
        /// <param name="moment">The datetime.</param>
        /// <param name="barcode">The barcode.</param>
        /// <param name="definition">The item definition.</param>
        /// <returns>The result of the lookup.</returns>
        public GetItemDefinitionResult GetItemDefinition(DateTime moment, ItemBarcode barcode, out ItemDefinition definition)
        {
            // Barcode lookups pass the configured unknown-item description to the trip, whereas
            // the lookup by reference below does not.
            return Trip.GetItemDefinition(moment, barcode, Settings.UnknownItemDescription, out definition);
        }

        /// <summary>
        /// Gets the item definition corresponding to the specified datetime and reference.
        /// </summary>
        /// <param name="moment">The datetime.</param>
        /// <param name="reference">The item reference.</param>
        /// <param name="definition">The item definition.</param>
        /// <returns>The result of the lookup.</returns>
        public GetItemDefinitionResult GetItemDefinition(DateTime moment, ItemReference reference, out ItemDefinition definition)
        {
            return Trip.GetItemDefinition(moment, reference, out definition);
        }

        /// <summary>
        /// Scales the value to a count of rounding units, rounds that count and scales back; when
        /// the customer is favored, a price is rounded down. Example with RoundingUnits 0.05 and
        /// value 1.23: 24.6 units becomes 24 (1.20) when favoring the customer, otherwise 25
        /// (1.25). RoundingUnits must not be zero, since decimal division by zero throws.
        /// </summary>
        public decimal RoundPrice(decimal value)
        {
            decimal scaledPrice = value / Settings.RoundingUnits;
            if (Settings.RoundingFavorCustomer)
            {
                scaledPrice = Floor(scaledPrice);
            }
            else
            {
                scaledPrice = RoundAwayFromZero(scaledPrice);
            }
            return scaledPrice * Settings.RoundingUnits;
        }

        /// <summary>
        /// Mirrors RoundPrice for discounts: favoring the customer rounds the discount up. With
        /// units of 0.05, 1.21 is 24.2 units, which gives 1.25 when favoring and 1.20 otherwise.
        /// </summary>
        public decimal RoundDiscount(decimal value)
        {
            decimal scaledPrice = value / Settings.RoundingUnits;
            if (Settings.RoundingFavorCustomer)
            {
                scaledPrice = Ceiling(scaledPrice);
            }
            else
            {
                scaledPrice = RoundAwayFromZero(scaledPrice);
            }
            return scaledPrice * Settings.RoundingUnits;
        }

        private static decimal Floor(decimal value)
        {
            return decimal.Floor(value);
        }

        private static decimal Ceiling(decimal value)
        {
            return decimal.Ceiling(value);
        }

        /// <summary>
        /// Midpoints go away from zero, so 2.5 becomes 3 and -2.5 becomes -3, instead of the
        /// to-even rounding decimal.Round uses by default.
        /// </summary>
        public static decimal RoundAwayFromZero(decimal value)
        {
            return decimal.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Determines the promotions that may be applied for the specified item.
        /// </summary>
        /// <param name="item">The item for which to get potential promotions.</param>
        /// <returns>The potential promotions.</returns>
        internal IEnumerable<IPromotion> GetAvailablePromotions(IPromotionItemProperties item)
        {
            var promoProvider = this.PromotionProvider;
            if (promoProvider == null) return new IPromotion[0];
            else return promoProvider.GetPotentialPromotions(item);
        }

        /// <summary>
        /// Walks the list from the end toward the start; once a price replacement is met, every
        /// earlier non-points modifier is removed, while the replacement and anything after it
        /// stay. Points modifiers are never touched, and a non-promotion replacement raises
        /// grossPrice to its value if that is higher. delete is passed by ref, so a replacement
        /// found in one list also strips all non-points modifiers from the next list. Example: [20%
        /// off, replacement 3.00 (Item), 0.50 off] with gross 2.50 leaves [replacement, 0.50 off]
        /// and gross 3.00.
        /// </summary>
        private static void RemoveBeforeReplacingPrice(List<IPriceModifier> modifiers, ref decimal grossPrice, ref bool delete)
        {
            for (int index = modifiers.Count - 1; index >= 0; index--)
            {
                IPriceModifier modifier = modifiers[index];
                switch (modifier.Type)
                {
                    case PriceType.Points:
                        break;
                    default:
                        if (delete)
                        {
                            modifiers.RemoveAt(index);
                            break;
                        }
                        if (modifier.Type == PriceType.PriceReplacement)
                        {
                            if (modifier.Category != PriceCategory.Promotion)
                                grossPrice = Math.Max(grossPrice, modifier.Value);
                            delete = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Strips every non-points modifier from the list, leaving points modifiers in their
        /// original order.
        /// </summary>
        internal static void RemovePriceModifiers(List<IPriceModifier> modifiers)
        {
            RemovePriceModifiers(modifiers, 0, modifiers.Count);
        }

        private static void RemovePriceModifiers(List<IPriceModifier> modifiers, int start, int count)
        {
            for (int index = start + count - 1; index >= 0; index--)
            {
                if (modifiers[index].Type != PriceType.Points)
                {
                    modifiers.RemoveAt(index);
                }
            }
        }

        internal WorkPrice ComputePrePromotionPrice(Item item, decimal grossPrice, List<IPriceModifier> prePromotionModifiers, List<IPriceModifier> postPromotionModifiers, ref bool participateInMonetaryPromotions)
        {
            // The post-promotion list is scanned first, so a replacement there also strips all
            // non-points modifiers from the pre-promotion list.
            bool delete = false;
            RemoveBeforeReplacingPrice(postPromotionModifiers, ref grossPrice, ref delete);
            // A price replacement that applies after promotions takes the item out of monetary
            // promotions.
            if (delete) participateInMonetaryPromotions = false;
            RemoveBeforeReplacingPrice(prePromotionModifiers, ref grossPrice, ref delete);

            // When the item cannot join monetary promotions, its post-promotion modifiers are
            // applied now instead, appended after the pre-promotion ones, and none are left for
            // later.
            if (!participateInMonetaryPromotions)
            {
                prePromotionModifiers.AddRange(postPromotionModifiers);
                postPromotionModifiers.Clear();
            }

            var prePromotionPrice = new WorkPrice(grossPrice, item.Attributes.Points);

            prePromotionPrice.ApplyModifiers(this, prePromotionModifiers);

            return prePromotionPrice;
        }

        /// <summary>
        /// Groups by category and type (Tuple compares by value) and keeps, per group, every
        /// modifier that shares the lowest PricePriority, so ties all survive. Example: two Item
        /// percentage reductions with priorities 1 and 2 leave only the first; two with priority 1
        /// both stay. The output follows the order in which each group first appears.
        /// </summary>
        internal IEnumerable<IPriceModifier> FilterPriceModifiersByPriority(IEnumerable<IPriceModifier> modifiers)
        {
            var result = new List<IPriceModifier>();
            var groupings = from m in modifiers group m by new Tuple<PriceCategory, PriceType>(m.Category, m.Type) into groupedModifiers select groupedModifiers;
            foreach (var grouping in groupings)
            {
                var modifierData = from x in modifiers
                                   where x.Category == grouping.Key.Item1 && x.Type == grouping.Key.Item2
                                   select x;
                if (modifierData.Count() == 1)
                {
                    result.Add(modifierData.FirstOrDefault());
                }
                else if (modifierData.Count() > 1)
                {
                    var item = from x in modifierData
                               where x.PricePriority == modifierData.Min(m => m.PricePriority) 
                               select x;
                    if (item.Any())
                    {
                        result.AddRange(item);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Owns no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {

        }

    }
}
