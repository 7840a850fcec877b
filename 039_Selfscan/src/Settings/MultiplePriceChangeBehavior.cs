using System;

namespace Selfscan.Settings
{
  /// <summary>
  /// Determines the assignments of price changes that are allowed.
  /// </summary>
  /// <remarks>
  /// This setting is a temporary measure and should not be used in any future projects.  It only
  /// exists to accomodate a specific store.
  /// </remarks>
  [Obsolete("This enumeration is Greenhill-specific and of a temporary nature.")]
  [Flags]
  public enum MultiplePriceChangeBehavior
  {
    /// <summary>
    /// Allow any and all price changes.
    /// </summary>
    AllowAnyPriceChange = 0,

    /// <summary>
    /// Disallow multiple promotions.
    /// </summary>
    DisableMultiplePromotions = 1,

    /// <summary>
    /// Disallow multiple item discounts.
    /// </summary>
    DisableMultipleItemDiscounts = 2,

    /// <summary>
    /// Disallow multiple promotions and multiple item discounts.
    /// </summary>
    DisableMultipleAny = 3
  }
}
