using Selfscan.Attributes;
using Selfscan.Items;
using System.Collections.Generic;

namespace Selfscan.Tickets.Calculation
{
  /// <summary>
  /// Interface defines a class that get and modifies price components during the price calculation.
  /// </summary>
  internal interface IGetAndScalePriceComponents
  {
    /// <summary>
    /// Gets the price components for the item.
    /// </summary>
    /// <param name="definition">Item definition to use in the computation.</param>
    /// <param name="attributes">Item attributes to use in the computation.</param>
    /// <param name="priceFieldDisablesItemDiscounts">Whether or not item discounts are activated by the price field.</param>
    /// <param name="grossPrice">Gross price based on the outcome of the computation.</param>
    /// <returns>A collection of price components computed.</returns>
    IEnumerable<PriceModifier> GetScaledPriceComponents(ItemDefinition definition, ItemAttributeCollection attributes, bool priceFieldDisablesItemDiscounts, out decimal grossPrice);
  }
}
