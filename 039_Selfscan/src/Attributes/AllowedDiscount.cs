using System;

namespace Selfscan.Attributes
{
  /// <summary>
  /// Sets a defines the way in which a shopper is allowed to use discounts on this item.
  /// </summary>
  [Flags]
  public enum AllowedDiscount
  {
    /// <summary>
    /// Shopper can't use any discount on this item.
    /// </summary>
    None = 0,

    /// <summary>
    /// Shopper can use point discounts on this item.
    /// </summary>
    Points = 1,

    /// <summary>
    /// OBSOLETE AND NO LONGER IMPLEMENTED.  Shopper can use item discounts on this item.
    /// </summary>
    Item = 2,

    /// <summary>
    /// Shopper can use promotion discounts on this item.
    /// </summary>
    Promotions = 4,

    /// <summary>
    /// Shopper can use liquidation discounts on this item.
    /// </summary>
    Liquidation = 8,

    /// <summary>
    /// Shopper can use all types of discounts on this item.
    /// </summary>
    All = 15
  }
}
