/*
 * Computes an item's price state before promotions, all in the constructor. The scaled gross price
 * and modifiers come from a strategy chosen by the settings, and the gross price may be rounded.
 * Modifiers are narrowed to the lowest priority per category and type, filtered by the item's
 * allowed discounts and the configured discount filters, and split into pre- and post-promotion
 * lists by category order. CalculationContext.ComputePrePromotionPrice then builds the
 * pre-promotion WorkPrice. The allowed discounts plus the participation flag decide which
 * promotion types the item joins and counts toward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selfscan.Attributes;
using Selfscan.Items;
using Selfscan.Promotions;
using Selfscan.Settings;
using Selfscan.Settings.Filters;
using Selfscan.Tickets.View;

namespace Selfscan.Tickets.Calculation
{
    internal sealed class IntermediatePrice
    {
        private readonly IGetAndScalePriceComponentsFactory _getAndScalePriceComponentsFactory;
        internal IntermediatePrice(CalculationContext context, Item item)
        {
            // A strategy factory is built per instance from the settings, and
            // GetScaledPriceComponents asks it for a new strategy on each call.
            _getAndScalePriceComponentsFactory = GetAndScalePriceComponentsFactory.New(context.Settings);
            ItemDefinitionVersion = item.Definition.Version;
            decimal grossPrice;
            var scaledPriceModifiers = GetScaledPriceComponents(item.Definition, item.Attributes, context.Settings.PriceFieldDisablesItemDiscounts, out grossPrice);

            // The gross price is rounded only when RoundGrossPrice is among the configured
            // rounding moments.
            if ((context.Settings.RoundingMoments & RoundingOpportunity.RoundGrossPrice) == RoundingOpportunity.RoundGrossPrice)
            {
                grossPrice = context.RoundPrice(grossPrice);
            }

            // Copies the concrete modifiers into a list typed by the interface that the later
            // steps take.
            var collection = new List<IPriceModifier>();
            foreach (var item2 in scaledPriceModifiers)
            {
                collection.Add(item2);
            }

            // Keep only the modifiers with the lowest PricePriority within each category and type.
            // Groups holding a single modifier are kept as they are.
            collection = context.FilterPriceModifiersByPriority(collection).ToList();
            
            // Snapshot taken after the priority filter but before the allowed-discount and
            // discount filters.
            PriceModifiersInternal = collection.AsReadOnly();
            bool participateInMonetaryPromotions;
            var modifiers = FilterPriceModifiers(context, item.Attributes.AllowedDiscount, collection, out participateInMonetaryPromotions);

            List<IPriceModifier> prePromotionModifiers;
            List<IPriceModifier> postPromotionModifiers;
            SortPriceModifiers(context.Settings, modifiers, out prePromotionModifiers, out postPromotionModifiers);
            // ComputePrePromotionPrice may clear participateInMonetaryPromotions when a
            // post-promotion price replacement exists. In that case it folds the post-promotion
            // modifiers into the pre-promotion price, leaving PostPromotionModifiers empty.
            PrePromotionPrice = context.ComputePrePromotionPrice(item, grossPrice, prePromotionModifiers, postPromotionModifiers, ref participateInMonetaryPromotions);
            PostPromotionModifiers = postPromotionModifiers;

            var participate = PromotionTypes.None;
            var countTowardsSubtotalFor = PromotionTypes.None;

            if ((item.Attributes.AllowedDiscount & AllowedDiscount.Points) == AllowedDiscount.Points)
            {
                participate |= PromotionTypes.Points;
                countTowardsSubtotalFor |= PromotionTypes.Points;
            }
            // An item allowed promotions always counts toward monetary subtotals, but joins
            // monetary promotions only if no filter or replacement cleared the flag. Example:
            // promotions allowed plus a filter reporting a loyalty discount gives
            // ParticipateInPromotions without Monetary and CountTowardsSubtotalFor with it.
            if ((item.Attributes.AllowedDiscount & AllowedDiscount.Promotions) == AllowedDiscount.Promotions)
            {
                if (participateInMonetaryPromotions)
                {
                    participate |= PromotionTypes.Monetary;
                }
                countTowardsSubtotalFor |= PromotionTypes.Monetary;
            }

            ParticipateInPromotions = participate;
            CountTowardsSubtotalFor = countTowardsSubtotalFor;
        }

        internal PromotionTypes ParticipateInPromotions { get; private set; }
        internal PromotionTypes CountTowardsSubtotalFor { get; private set; }
        internal int ItemDefinitionVersion { get; private set; }
        internal WorkPrice PrePromotionPrice { get; private set; }
        internal IList<IPriceModifier> PostPromotionModifiers { get; private set; }
        [Obsolete("Remove this asap, only used for IgnoreMultiplePriceChanges")]
        internal IList<IPriceModifier> PriceModifiersInternal { get; private set; }

        private IEnumerable<PriceModifier> GetScaledPriceComponents(ItemDefinition definition, ItemAttributeCollection attributes, bool priceFieldDisablesItemDiscounts, out decimal grossPrice)
        {
            return _getAndScalePriceComponentsFactory.Create().GetScaledPriceComponents(definition, attributes, priceFieldDisablesItemDiscounts, out grossPrice);
        }
        /// <summary>
        /// The flag starts from the Promotions bit. The allowed-discount filter runs first, then
        /// each configured filter in turn on the previous output, and any filter reporting a
        /// loyalty discount clears the flag.
        /// </summary>
        internal static IEnumerable<IPriceModifier> FilterPriceModifiers(CalculationContext context, AllowedDiscount allowedDiscount, IEnumerable<IPriceModifier> modifiers, out bool participateInMonetaryPromotions)
        {
            participateInMonetaryPromotions = (allowedDiscount & AllowedDiscount.Promotions) == AllowedDiscount.Promotions;
            modifiers = FilterPriceModifiers(allowedDiscount, modifiers);
            foreach (var filter in context.Settings.DiscountFilters)
            {
                bool loyaltyDiscount;
                modifiers = filter.Filter(modifiers, out loyaltyDiscount);
                if (loyaltyDiscount)
                {
                    participateInMonetaryPromotions = false;
                }
            }
            return modifiers;
        }

        private static IEnumerable<IPriceModifier> FilterPriceModifiers(AllowedDiscount allowedDiscount, IEnumerable<IPriceModifier> modifiers)
        {
            // All passes the sequence through untouched and None yields an empty list. Otherwise a
            // modifier is kept if its type is Points with the Points bit set, or if its category's
            // bit is set. A points modifier without the Points bit can still pass through its
            // category, and categories other than Item, Liquidation and Promotion pass only as
            // points.
            if (allowedDiscount == AllowedDiscount.All)
            {
                return modifiers;
            }

            var result = new List<IPriceModifier>();
            if (allowedDiscount == AllowedDiscount.None)
            {
                return result;
            }

            foreach (var modifier in modifiers)
            {
                if (modifier.Type == PriceType.Points && (allowedDiscount & AllowedDiscount.Points) == AllowedDiscount.Points)
                {
                    result.Add(modifier);
                    continue;
                }
                if (modifier.Category == PriceCategory.Item && (allowedDiscount & AllowedDiscount.Item) == AllowedDiscount.Item)
                {
                    result.Add(modifier);
                    continue;
                }
                if (modifier.Category == PriceCategory.Liquidation && (allowedDiscount & AllowedDiscount.Liquidation) == AllowedDiscount.Liquidation)
                {
                    result.Add(modifier);
                    continue;
                }
                if (modifier.Category == PriceCategory.Promotion && (allowedDiscount & AllowedDiscount.Promotions) == AllowedDiscount.Promotions)
                {
                    result.Add(modifier);
                }
            }
            return result;
        }

        /// <summary>
        /// Keys sort by category order and then by type order. Categories placed before Promotion
        /// in PriceCategoryOrder go to the pre-promotion list, and Promotion and later ones to the
        /// post-promotion list. Example with order [Item, Liquidation, Promotion]: the offset is
        /// 512, so Item keys lie in 0–255, Liquidation in 256–511 and Promotion from 512.
        /// </summary>
        private static void SortPriceModifiers(TicketSettings settings, IEnumerable<IPriceModifier> modifiers, out List<IPriceModifier> prePromotionModifiers, out List<IPriceModifier> postPromotionModifiers)
        {
            var categorized = CategorizeModifiers(settings, modifiers);

            var promotionOffset = (byte)Array.IndexOf(settings.PriceCategoryOrder, PriceCategory.Promotion) << 8;
            prePromotionModifiers = new List<IPriceModifier>();
            postPromotionModifiers = new List<IPriceModifier>();
            var keys = new List<int>(categorized.Keys);
            keys.Sort();
            foreach (var key in keys)
            {
                if (key < promotionOffset)
                {
                    prePromotionModifiers.AddRange(categorized[key]);
                }
                else
                {
                    postPromotionModifiers.AddRange(categorized[key]);
                }
            }
        }

        private static Dictionary<int, List<IPriceModifier>> CategorizeModifiers(TicketSettings settings, IEnumerable<IPriceModifier> modifiers)
        {
            var result = new Dictionary<int, List<IPriceModifier>>();
            foreach (var modifier in modifiers)
            {
                // A type or category missing from its order array gives index -1, which the byte
                // cast turns into 255, so it sorts last; within a key, modifiers keep their input
                // order.
                byte typeOrder = (byte)Array.IndexOf(settings.PriceTypeOrder, modifier.Type);
                var key = (((byte)Array.IndexOf(settings.PriceCategoryOrder, modifier.Category)) << 8) + typeOrder;
                List<IPriceModifier> categoryModifiers;
                if (!result.TryGetValue(key, out categoryModifiers))
                {
                    categoryModifiers = new List<IPriceModifier>();
                    result.Add(key, categoryModifiers);
                }
                categoryModifiers.Add(modifier);
            }
            return result;
        }
    }
}
