using System.Collections.Generic;

namespace Selfscan.Promotions
{
  /// <summary>
  /// Defines the properties for an item and availble promotions on that item.
  /// </summary>
  public interface IPromotionItem : IPromotionItemProperties
  {
    /// <summary>
    /// Gets the available promotions on the item.
    /// </summary>
    IList<IPromotion> AvailablePromotions { get; }

    /// <summary>
    /// Gets the promotion matches for the item.
    /// </summary>
    IList<IPromotionMatch> Promotions { get; }
  }
}
