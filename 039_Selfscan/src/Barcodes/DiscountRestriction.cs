using System;

namespace Selfscan.Barcodes
{
  /// <summary>
  /// Determines the specified point and/or liquidation restriction(s) to the item barcode.
  /// </summary>
  [Obsolete]
  public enum DiscountRestriction : int
  {
    /// <summary>
    /// No restrictions.  Shopper can use point and/or liquidation discounts.
    /// </summary>
    ForbidNone,

    /// <summary>
    /// Shopper can only use point and liquidation discounts.
    /// </summary>
    ForbidItemAndPromotionDiscounts,

    /// <summary>
    /// Shopper can only use liquidation discounts.
    /// </summary>
    ForbidAllButLiquidation
  }
}
