using System;

namespace Selfscan.Items
{
  /// <summary>
  /// Defines base properties for price components.
  /// </summary>
  public interface IPriceModifier
  {
    #region Properties

    /// <summary>
    /// Gets the price category for the modifier.
    /// </summary>
    PriceCategory Category { get; }

    /// <summary>
    /// Gets the type of the price modification.
    /// </summary>
    PriceType Type { get; }

    /// <summary>
    /// Gets the mathmatical value to use in the price computation.
    /// </summary>
    decimal Value { get; }

    /// <summary>
    /// Gets the priority of the price modifier in combination with items of the same type.
    /// </summary>
    int PricePriority { get; }

    #endregion
  }
}
