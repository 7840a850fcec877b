/*
 * Narrows the base components so that at most one item-category discount remains. Among percentage
 * and monetary reductions, the one worth the most against the scaled gross price is kept and the
 * others are removed. Modifiers of other categories or types pass through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Selfscan.Attributes;
using Selfscan.Items;

namespace Selfscan.Tickets.Calculation
{
    internal class CoopGetAndScalePriceComponents : GetAndScalePriceComponentsBase
    {
        public override IEnumerable<PriceModifier> GetScaledPriceComponents(ItemDefinition definition, ItemAttributeCollection attributes, bool priceFieldDisablesItemDiscounts, out decimal grossPrice)
        {
            var priceModifiers = base.GetScaledPriceComponents(definition, attributes, priceFieldDisablesItemDiscounts, out grossPrice).ToList();
            var discounts = new List<PriceModifier>();
            PriceModifier itemDiscount = null;

            foreach (var modifier in priceModifiers)
            {
                if (modifier.Category != PriceCategory.Item)
                {
                    continue;
                }
                if (modifier.Type != PriceType.PercentagePriceReduction && modifier.Type != PriceType.MonetaryPriceReduction)
                {
                    continue;
                }
                discounts.Add(modifier);
                // The strict comparison keeps the first discount on a tie. Example: gross 10.00
                // with 20% (2.00) and 1.50 off keeps the percentage.
                if (itemDiscount == null || GetReductionAmount(itemDiscount, grossPrice) < GetReductionAmount(modifier, grossPrice))
                {
                    itemDiscount = modifier;
                }
            }

            foreach (var discount in discounts)
            {
                // Compared by reference, so only the chosen instance is kept even if another
                // discount has equal values.
                if (!ReferenceEquals(discount, itemDiscount))
                {
                    priceModifiers.Remove(discount);
                }
            }

            return priceModifiers;
        }

        private static decimal GetReductionAmount(PriceModifier modifier, decimal grossPrice)
        {
            return modifier.Type == PriceType.PercentagePriceReduction
                ? grossPrice * modifier.Value / 100m
                : modifier.Value;
        }
    }
}
