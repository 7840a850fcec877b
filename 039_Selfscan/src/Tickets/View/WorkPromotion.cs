/*
 * Records one promotion match's effect and merges several such records for one promotion into a
 * SnapshotPromotion. Combine sums the discounts and points, collects distinct match ids and keeps
 * the earliest expiry. With no records it gives zero totals, an empty id set and
 * DateTime.MaxValue.
 */
using System;
using System.Collections.Generic;
using Selfscan.Promotions;

namespace Selfscan.Tickets.View {
  using Selfscan.Tickets.Snapshots;

  public sealed class WorkPromotion : PromotionBase {
    public WorkPromotion(IPromotionMatch match, decimal discount, int points)
      : base(match.Promotion, discount, points, match.Expires) {
      this.Match = match;
    }

    internal IPromotionMatch Match { get; private set; }

    internal static SnapshotPromotion Combine(IPromotion promotion, IEnumerable<WorkPromotion> promotions) {
        decimal discount = 0;
        int points = 0;
        var expires = DateTime.MaxValue;
        var promotionMatchIds = new HashSet<string>();

        foreach (var workPromotion in promotions) {
            discount += workPromotion.Discount;
            points += workPromotion.Points;
            promotionMatchIds.Add(workPromotion.Match.MatchId);
            if (expires > workPromotion.Expires)
            {
                expires = workPromotion.Expires;
            }
        }

        return new SnapshotPromotion(promotion, discount, points, promotionMatchIds, expires);
    }
  }
}
