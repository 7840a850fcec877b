/*
 * A price modifier filter where a Liquidation price replacement removes every non-liquidation
 * modifier other than points and makes the caller disable price promotions. It returns an eager
 * list of points and liquidation modifiers in input order, with non-liquidation modifiers appended
 * only when no liquidation replacement was found.
 */
using System.Collections.Generic;
using Selfscan.Items;

namespace Selfscan.Settings.Filters
{
    /// <summary>
    /// A liquidation replacing price disables non-liquidation discounts
    /// </summary>
    public sealed class LiquidationPriceReplacementDisablesNonLiquidationDiscount : IPriceModifierFilter
    {
        public IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers, out bool disablePricePromotions)
        {
            var containsLiquidationReplace = false;
            var liquidationModifiers = new List<IPriceModifier>();
            var nonLiquidationModifiers = new List<IPriceModifier>();

            foreach (var modifier in modifiers)
            {
                if (modifier.Type == PriceType.Points)
                {
                    liquidationModifiers.Add(modifier);
                }
                else if (modifier.Category == PriceCategory.Liquidation)
                {
                    // Only a replacement triggers the removal; liquidation reductions are kept
                    // without affecting the others.
                    if (modifier.Type == PriceType.PriceReplacement)
                    {
                        containsLiquidationReplace = true;
                    }
                    liquidationModifiers.Add(modifier);
                }
                else if (!containsLiquidationReplace)
                {
                    nonLiquidationModifiers.Add(modifier);
                }
            }
            if (!containsLiquidationReplace)
            {
                liquidationModifiers.AddRange(nonLiquidationModifiers);
                disablePricePromotions = false;
            }
            else
            {
                // For example an Item monetary reduction alongside a Liquidation replacement is
                // dropped, and promotions are switched off.
                disablePricePromotions = true;
            }

            return liquidationModifiers;
        }
    }
}
