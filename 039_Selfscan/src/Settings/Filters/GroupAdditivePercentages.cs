using System.Collections.Generic;
using Selfscan.Items;

namespace Selfscan.Settings.Filters
{
    /// <summary>
    /// Groups additive percentages by category.
    /// Because this changes the final amount, this filter needs to affect the priority of the
    /// resulting price modifier as well. Most of the time it should get the highest priority (0) 
    /// from the defined priority order.
    /// Note that every category defines its own priority here.
    /// </summary>
    /// <example>
    /// Item = 0
    /// Transaction = 1
    /// A payment card gives 5% transaction discount and there is a 10% store scanning discount configured,
    /// with the Transaction and Store priorities equal.
    /// </example>
    public sealed class GroupAdditivePercentages : IPriceModifierFilter
    {
        public GroupAdditivePercentages(params PriceCategory[] additivePercentageCategories)
        {
            this.AdditivePercentageCategories = additivePercentageCategories;
        }

        public PriceCategory[] AdditivePercentageCategories { get; private set; }

        public IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers, out bool disablePricePromotions)
        {
            disablePricePromotions = false;
            return Filter(modifiers);
        }

        private IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers)
        {
            // Create additive percentage modifiers for each eligible category
            var combinedPerCategory = new Dictionary<PriceCategory, PriceModifier>();
            foreach (var mod in modifiers)
            {
                if (mod.Type == PriceType.PercentagePriceReduction && System.Array.IndexOf(this.AdditivePercentageCategories, mod.Category) >= 0)
                {
                    if (!combinedPerCategory.TryGetValue(mod.Category, out var addMod))
                    {
                        addMod = new PriceModifier(mod.Category, mod.Type, decimal.Zero, mod.PricePriority);
                        combinedPerCategory[mod.Category] = addMod;
                    }
                    addMod.Value += mod.Value;
                }
                else
                {
                    yield return mod;
                }
            }

            // Add combined modifiers
            foreach (var mod in combinedPerCategory.Values)
            {
                yield return mod;
            }
        }
    }
}
