using Selfscan.Attributes;
using System;

namespace Selfscan.Promotions
{
  /// <summary>
  /// Defines the properties of a promotion.
  /// </summary>
  public interface IPromotion : IEquatable<IPromotion>
  {
    /// <summary>
    /// Gets the unique identifier of the promotion.
    /// </summary>
    string PromotionId { get; }

    /// <summary>
    /// Gets the description of the promotion.
    /// </summary>
    string Description { get; }

    /// <summary>
    /// Gets the detailed description of the promotion.
    /// </summary>
    string DetailedDescription { get; }

    /// <summary>
    /// Gets a flag that determines whether or not the "Special Offer!" should be shown on-screen or not.
    /// </summary>
    bool ShowHint { get; }

    /// <summary>
    /// Gets the attributes of the promotion.
    /// </summary>
    AttributeCollection Attributes { get; }
  }
}
