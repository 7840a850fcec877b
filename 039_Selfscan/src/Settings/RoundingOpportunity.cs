using System;

namespace Selfscan.Settings
{
  /// <summary>
  /// Defines the choices for where to round price computations.
  /// </summary>
  [Flags]
  public enum RoundingOpportunity
  {
    /// <summary>
    /// No rounding lower-level rounding.
    /// </summary>
    /// <remarks>
    /// This should still be rounding at the output level, nonetheless.
    /// </remarks>
    None = 0,

    /// <summary>
    /// Round gross price.
    /// </summary>
    RoundGrossPrice = 1,

    /// <summary>
    /// Round discounts.
    /// </summary>
    RoundDiscounts = 2,

    /// <summary>
    /// Round net (computed) price.
    /// </summary>
    RoundNetPrice = 4
  }
}
