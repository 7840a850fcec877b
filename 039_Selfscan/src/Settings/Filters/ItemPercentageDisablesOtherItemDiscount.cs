/*
 * A price modifier filter in which an Item-category percentage reduction suppresses every other
 * Item-category discount. Points and non-Item modifiers pass straight through in input order, Item
 * percentages pass as they come, and any remaining Item discounts are held back and emitted at the
 * end only when no Item percentage appeared in the whole sequence.
 */
using System;
using System.Collections.Generic;
using Selfscan.Items;

namespace Selfscan.Settings.Filters
{
    public sealed class ItemPercentageDisablesOtherItemDiscount : IPriceModifierFilter
    {
        public IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers, out bool disablePricePromotions)
        {
            disablePricePromotions = false;
            return Filter(modifiers);
        }

        private IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers)
        {
            var containsGrossPricePercentage = false;
            var itemDiscounts = new List<IPriceModifier>();

            foreach (var modifier in modifiers)
            {
                if (modifier.Type == PriceType.Points) // These do not disable anything
                {
                    yield return modifier;
                }
                else if (modifier.Category != PriceCategory.Item) // These do not disable anything
                {
                    yield return modifier;
                }
                else if (modifier.Type == PriceType.PercentagePriceReduction) // These always return
                {
                    containsGrossPricePercentage = true;
                    yield return modifier;
                }
                else if (!containsGrossPricePercentage) // Remember current item discounts
                {
                    itemDiscounts.Add(modifier);
                }
            }

            // Output delayed item discounts
            if (!containsGrossPricePercentage)
            {
                foreach (var modifier in itemDiscounts)
                {
                    yield return modifier;
                }
            }
        }
    }
}
