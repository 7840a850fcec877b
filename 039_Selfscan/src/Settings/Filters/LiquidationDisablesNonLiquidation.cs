/*
 * A price modifier filter where any Liquidation-category modifier removes every non-liquidation
 * modifier except points and also reports that price promotions must be disabled. It runs eagerly
 * and returns a list: points and liquidation modifiers in input order, followed by the
 * non-liquidation ones only when no liquidation modifier was present.
 */
using System.Collections.Generic;
using Selfscan.Items;
using Selfscan.Settings.Filters;


namespace Selfscan.Settings.Filters
{
    public sealed class LiquidationDisablesNonLiquidation : IPriceModifierFilter
    {
        public IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> definitions, out bool disablePricePromotions)
        {
            var containsLiquidation = false;
            var liquidationModifiers = new List<IPriceModifier>();
            var nonLiquidationModifiers = new List<IPriceModifier>();

            foreach (var modifier in definitions)
            {
                if (modifier.Type == PriceType.Points)
                {
                    liquidationModifiers.Add(modifier);
                }
                else if (modifier.Category == PriceCategory.Liquidation)
                {
                    containsLiquidation = true;
                    liquidationModifiers.Add(modifier);
                }
                else if (!containsLiquidation)
                {
                    // Modifiers seen before the first liquidation are still buffered here but are
                    // dropped after the loop.
                    nonLiquidationModifiers.Add(modifier);
                }
            }
            if (!containsLiquidation)
            {
                liquidationModifiers.AddRange(nonLiquidationModifiers);
                disablePricePromotions = false;
            }
            else
            {
                disablePricePromotions = true;
            }

            return liquidationModifiers;
        }
    }
}
