namespace Selfscan.Items
{
  /// <summary>
  /// Defines the category a price modifier belongs to.
  /// </summary>
  public enum PriceCategory
  {
    /// <summary>
    /// Item related price.
    /// </summary>
    Item,

    /// <summary>
    /// Liquidation related price.
    /// </summary>
    Liquidation,

    /// <summary>
    /// Promotion related price.
    /// </summary>
    Promotion
  }
}
