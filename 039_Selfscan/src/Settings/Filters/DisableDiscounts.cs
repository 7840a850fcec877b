/*
 * A price modifier filter that removes reductions and price replacements whose category is in a
 * configured list, and tells the caller to disable price promotions when that list includes
 * PriceCategory.Promotion.
 */
using System.Collections.Generic;
using Selfscan.Items;

namespace Selfscan.Settings.Filters
{
    /// <summary>
    /// Disables the specified categories if present
    /// </summary>
    public sealed class DisableDiscounts : IPriceModifierFilter
    {
        public DisableDiscounts(params PriceCategory[] categories)
        {
            this.Categories = categories;
            this.DisablePricePromotions = System.Array.IndexOf(this.Categories, PriceCategory.Promotion) >= 0;
        }

        public PriceCategory[] Categories { get; private set; }

        public bool DisablePricePromotions { get; private set; }

        public IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers, out bool disablePricePromotions)
        {
            disablePricePromotions = this.DisablePricePromotions;
            return Filter(modifiers);
        }

        private IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers)
        {
            foreach (var modifier in modifiers)
            {
                // Modifiers of any other type, such as points, always pass; for example with
                // categories Liquidation, a Liquidation percentage reduction is dropped while an
                // Item one passes.
                if ((modifier.Type != PriceType.MonetaryPriceReduction && modifier.Type != PriceType.PercentagePriceReduction && modifier.Type != PriceType.PriceReplacement) || System.Array.IndexOf(this.Categories, modifier.Category) < 0)
                {
                    yield return modifier;
                }
            }
        }
    }
}
