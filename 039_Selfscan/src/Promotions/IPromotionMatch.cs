using Selfscan.Items;
using System;

namespace Selfscan.Promotions
{
  /// <summary>
  /// Defines a class for matching a promotion to an item.
  /// </summary>
  /// <remarks>
  /// WARNING: LEGACY CODE
  /// This code is the only code within the host that uses 'old' promotions.  It is a wrapper
  /// of a promotion package and should be documented elsewhere as such.
  /// </remarks>
  public interface IPromotionMatch
  {
    /// <summary>
    /// Gets a promotion specificed in the match.
    /// </summary>
    IPromotion Promotion { get; }

    /// <summary>
    /// Gets the item ID that is being matched.
    /// </summary>
    string MatchId { get; }

    /// <summary>
    /// Gets the price type the promotion can affect.
    /// </summary>
    PriceType Type { get; }

    /// <summary>
    /// Gets the value used in mathmatics in the price calculation.
    /// </summary>
    decimal Value { get; }

    /// <summary>
    /// Gets the date and time of the promotion expires.
    /// </summary>
    DateTime Expires { get; }
  }
}
