/*
 * Builds an item's gross price and price modifiers from its definition and scanned attributes. The
 * gross price comes from the sale price, else the unit price times the scale, else the
 * definition's price times the scale. A price field also removes the definition's item price
 * replacements. Modifiers are then scaled, and each liquidation is appended as a Liquidation
 * modifier with priority 99; subclasses override GetScaledPriceComponents to post-process this
 * result.
 */
using System;
using System.Collections.Generic;
using Selfscan.Attributes;
using Selfscan.Items;

namespace Selfscan.Tickets.Calculation
{
    internal abstract class GetAndScalePriceComponentsBase : IGetAndScalePriceComponents
    {
        public virtual IEnumerable<PriceModifier> GetScaledPriceComponents(ItemDefinition definition, ItemAttributeCollection attributes, bool priceFieldDisablesItemDiscounts, out decimal grossPrice)
        {
            var modifiers = new List<PriceModifier>();

            // Fires only when a scaled price code is present and the sale and unit prices are both
            // missing or zero; the definition's modifiers and any liquidations are skipped, so an
            // empty list comes back.
            if (
                !string.IsNullOrEmpty(attributes.ScaledPriceCode) &&
                attributes.UnitPrice.GetValueOrDefault(0m) == 0m &&
                attributes.SalePrice.GetValueOrDefault(0m) == 0)
            {
                // there is not enough information to determine the price. we do not want to charge the customer.
                grossPrice = 0m;
                return modifiers;
            }

            //options for the gross price, in order of priority:
            // - sale price field
            // - unit price field (this injection occurs when there is a scale tare)
            // - gross price from hq downloads (this is the most common scenario)
            grossPrice = definition.GrossPrice;
            modifiers.AddRange(definition.PriceModifiers);

            // A zero sale price still counts unless IgnoreZeroPrice is set, in which case the unit
            // price is tried next. Unlike the unit price, the sale price is not multiplied by the
            // scale, and a missing exchange rate counts as 1.
            if (attributes.SalePrice.HasValue && (attributes.SalePrice.Value != 0 || !attributes.IgnoreZeroPrice))
            {
                // when the SalePrice field is set, it replaces the gross price.
                grossPrice = attributes.SalePrice.Value * attributes.ExchangeRate.GetValueOrDefault(1);
                RemoveItemPriceReplacements(modifiers, priceFieldDisablesItemDiscounts);
            }
            else if (attributes.UnitPrice.HasValue && (attributes.UnitPrice.Value != 0 || !attributes.IgnoreZeroPrice))
            {
                // when the UnitPrice field is set, it replaces the gross price.
                grossPrice = attributes.UnitPrice.Value * attributes.Scale * attributes.ExchangeRate.GetValueOrDefault(1);
                RemoveItemPriceReplacements(modifiers, priceFieldDisablesItemDiscounts);
            }
            else
            {
                // otherwise, gross price scaling is performed.
                grossPrice = grossPrice * attributes.Scale;
            }

            var scale = attributes.Scale;
            // All modifiers, including those from the definition, are scaled whichever branch set
            // the gross price.
            if (scale != 1)
            {
                for (int index = 0; index < modifiers.Count; index++)
                {
                    modifiers[index] = modifiers[index].Scale(scale);
                }
            }

            // Liquidations are added after scaling, so only MonetaryDiscountUnscaled is multiplied
            // by the scale, and it does so explicitly. Liquidation types not listed in the switch
            // add nothing.
            foreach (var liquidation in attributes.Liquidations)
            {
                var val = liquidation.Value * attributes.ExchangeRate.GetValueOrDefault(1);
                switch (liquidation.Type)
                {
                    case LiquidationType.PercentageDiscount:
                        // The percentage uses the raw value, not the exchange-rate-converted one.
                        modifiers.Add(new PriceModifier(PriceCategory.Liquidation, PriceType.PercentagePriceReduction, liquidation.Value, 99));
                        break;
                    case LiquidationType.MonetaryDiscount:
                        modifiers.Add(new PriceModifier(PriceCategory.Liquidation, PriceType.PriceReplacement, val, 99));
                        break;
                    case LiquidationType.MonetaryDiscountUnscaled:
                        val *= scale;
                        modifiers.Add(new PriceModifier(PriceCategory.Liquidation, PriceType.PriceReplacement, val, 99));
                        break;
                    case LiquidationType.UnitFactorBasedLiquidation:
                        // Here the replacement price comes from the unit factors; the
                        // liquidation's own value is not used.
                        val = CalculatePriceBasedOnUnitFactor(definition, attributes);
                        modifiers.Add(new PriceModifier(PriceCategory.Liquidation, PriceType.PriceReplacement, val, 99));
                        break;
                }
            }
            return modifiers;
        }

        /// <summary>
        /// Runs backward so that RemoveAt does not shift entries not yet visited. Only
        /// Item-category modifiers are affected: replacements are always removed, and percentage
        /// and monetary reductions only when removeRelativeDiscounts is true.
        /// </summary>
        private static void RemoveItemPriceReplacements(List<PriceModifier> modifiers, bool removeRelativeDiscounts)
        {
            for (int i = modifiers.Count - 1; i >= 0; i--)
            {
                var m = modifiers[i];
                if (m.Category != PriceCategory.Item) continue;
                switch (m.Type)
                {
                    case PriceType.PriceReplacement:
                        modifiers.RemoveAt(i);
                        break;
                    case PriceType.PercentagePriceReduction:
                    case PriceType.MonetaryPriceReduction:
                        if (removeRelativeDiscounts) modifiers.RemoveAt(i);
                        break;
                }
            }
        }

        // Calculate price based on UnitFactorBasedLiquidation
        private decimal CalculatePriceBasedOnUnitFactor(ItemDefinition definition, ItemAttributeCollection attributes)
        {
            // A unit price, even zero, takes precedence over the definition's gross price, and
            // neither the scale nor the exchange rate is applied.
            decimal basePrice;
            if (attributes.UnitPrice.HasValue)
            {
                basePrice = attributes.UnitPrice.Value;
            }
            else
            {
                basePrice = definition.GrossPrice;
            }

            // Returns 0 when either factor is missing or the old factor is not positive.
            if (attributes.OldUnitFactor.HasValue && attributes.NewUnitFactor.HasValue)
            {
                decimal oldUnitPrice = 0.00M;
                decimal newUnitPrice = 0.00M;
                decimal oldUnitFactor = Convert.ToDecimal(attributes.OldUnitFactor);
                decimal newUnitFactor = Convert.ToDecimal(attributes.NewUnitFactor);

                if (oldUnitFactor > 0)
                {
                    oldUnitPrice = basePrice;
                    // Works in hundredths: base 1.00 with factors 3 to 2 gives 66.666...
                    // hundredths.
                    newUnitPrice = oldUnitPrice * (newUnitFactor / oldUnitFactor) * 100M;
                    // The digit is the first decimal of the hundredths value, and 5 or more rounds
                    // up. For 66.666..., the floor of 666.66... is 666, whose digit 6 lifts the
                    // value to 67.666..., which floors to 67 and returns 0.67. Base 2.00 with
                    // factors 4 to 3 gives 150.0 and digit 0, returning 1.50.
                    int roundingDigit = ((int)Math.Floor((newUnitPrice * 10M)) % 10);
                    if (roundingDigit >= 5 || (roundingDigit < 0 && roundingDigit > -5))
                    {
                        newUnitPrice += 1;
                    }
                    newUnitPrice = Math.Floor(newUnitPrice) * 0.01M;
                    return newUnitPrice;
                }               
            } 
            return 0.0M;
        }
    }
}
