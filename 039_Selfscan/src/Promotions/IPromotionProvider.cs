using Selfscan.Items;
using System.Collections.Generic;

namespace Selfscan.Promotions
{
  /// <summary>
  /// Defines a class for promotion processing within a self-scanning session.
  /// </summary>
  public interface IPromotionProvider
  {
    /// <summary>
    /// Determines the available promotions for the item.
    /// </summary>
    /// <param name="item">A promotion item class instance for the computation of available promotions.</param>
    /// <returns>A collection of available promotions for the <paramref name="item"/>.</returns>
    IEnumerable<IPromotion> GetPotentialPromotions(IPromotionItemProperties item);

    /// <summary>
    /// Computs the promotions for the item barcodes added, unchanged, and removed.
    /// </summary>
    /// <param name="added">Collection of item scanned for the first time, or item scanned more than once that are not qualified.</param>
    /// <param name="unchanged">Collection of valid item.</param>
    /// <param name="removed">Collection of item removed.  IMPLEMENTATION NOTE: should always be empty List&lt;IPromotionMatch&gt;.</param>
    /// <param name="ticketMatches">The ticket level matches.  IMPLEMENTATION NOTE: should always be empty List&lt;IPromotionMatch&gt;.</param>
    void ComputePromotions(IList<IPromotionItem> added, IList<IPromotionItem> unchanged, IList<IPromotionItem> removed, out IList<IPromotionMatch> ticketMatches);
  }
}
