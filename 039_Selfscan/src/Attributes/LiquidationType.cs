namespace Selfscan.Attributes
{
  /// <summary>
  /// Defines how a liquidation changes the price of an item.
  /// </summary>
  public enum LiquidationType
  {
    /// <summary>
    /// The price is reduced by the percentage the value gives.
    /// </summary>
    PercentageDiscount,

    /// <summary>
    /// The price is replaced with the value.
    /// </summary>
    MonetaryDiscount,

    /// <summary>
    /// The price is replaced with the value times the item's scale (weight, inner quantity).
    /// </summary>
    MonetaryDiscountUnscaled,

    /// <summary>
    /// The price is replaced with one computed from the item's old and new unit factors.
    /// </summary>
    UnitFactorBasedLiquidation,

    /// <summary>
    /// Liquidation code 0 of an item barcode: the value is the new price.
    /// </summary>
    Weight = MonetaryDiscount,

    /// <summary>
    /// Liquidation code 4 of an item barcode: the price follows from the unit factors.
    /// </summary>
    Number = UnitFactorBasedLiquidation,

    /// <summary>
    /// Any other liquidation code of an item barcode: the value is a percentage.
    /// </summary>
    Percent = PercentageDiscount
  }
}
