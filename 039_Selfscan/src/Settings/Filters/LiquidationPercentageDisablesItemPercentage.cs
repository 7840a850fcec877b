/*
 * A price modifier filter in which a Liquidation percentage reduction suppresses Item-category
 * percentage reductions, while every other modifier passes in input order. Item percentages are
 * buffered and yielded after all others only if no Liquidation percentage occurred anywhere in the
 * sequence; price promotions are never disabled by this filter.
 */
using System.Collections.Generic;
using Selfscan.Items;

namespace Selfscan.Settings.Filters
{
    public sealed class LiquidationPercentageDisablesItemPercentage : IPriceModifierFilter
    {
        public IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers, out bool disablePricePromotions)
        {
            disablePricePromotions = false;
            return Filter(modifiers);
        }

        private IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers)
        {
            var containsLiquidationPercentage = false;
            var itemPercentageModifiers = new List<IPriceModifier>();

            foreach (var modifier in modifiers)
            {
                if (modifier.Category == PriceCategory.Liquidation && modifier.Type == PriceType.PercentagePriceReduction)
                {
                    containsLiquidationPercentage = true;
                    yield return modifier;
                }
                else if (modifier.Category != PriceCategory.Item || modifier.Type != PriceType.PercentagePriceReduction)
                {
                    // Liquidation modifiers of other types and Item modifiers of other types, such
                    // as monetary reductions or replacements, pass unchanged.
                    yield return modifier;
                }
                else if (!containsLiquidationPercentage)
                {
                    itemPercentageModifiers.Add(modifier);
                }
            }
            if (!containsLiquidationPercentage)
            {
                foreach (var modifier in itemPercentageModifiers)
                {
                    yield return modifier;
                }
            }
        }
    }
}
