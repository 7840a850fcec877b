using System;

namespace Selfscan.Items
{
  /// <summary>
  /// Defines the types of price a modifier can affect.
  /// </summary>
  public enum PriceType
  {
    /// <summary>
    /// Price that can't be changed.
    /// </summary>
    None,

    /// <summary>
    /// OBSOLETE
    /// Gross price (overrides item price).
    /// </summary>
    [Obsolete]
    GrossPrice,

    /// <summary>
    /// Decrease price with monetary value.
    /// </summary>
    MonetaryPriceReduction = 3,

    /// <summary>
    /// Decrease price with percentage.
    /// </summary>
    PercentagePriceReduction,

    /// <summary>
    /// Replace price.
    /// </summary>
    PriceReplacement = 2,

    /// <summary>
    /// Add or replace to/with points.
    /// </summary>
    Points = 5,

    /// <summary>
    /// An amount off the price (a monetary price reduction), given per unit of the item.
    /// </summary>
    Off = MonetaryPriceReduction,

    /// <summary>
    /// A special price (a price replacement), given per unit of the item.
    /// </summary>
    Special = PriceReplacement
  }
}
