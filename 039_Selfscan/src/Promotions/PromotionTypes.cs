using System;

namespace Selfscan.Promotions
{
  /// <summary>
  /// Determines the types of promotions.
  /// </summary>
  [Flags]
  public enum PromotionTypes
  {
    /// <summary>
    /// No promotions.
    /// </summary>
    None,

    /// <summary>
    /// Promotions with point discounts.
    /// </summary>
    Points,

    /// <summary>
    /// Promotions with monetary discounts.
    /// </summary>
    Monetary,

    /// <summary>
    /// Any type of promotions.
    /// </summary>
    Any = (Points | Monetary)
  }
}
