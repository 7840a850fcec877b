/*
 * Carries one promotion's result: the promotion itself, its discount, its points and its expiry
 * time, all fixed when the object is constructed.
 */
using System;

namespace Selfscan.Tickets.View {
  using Selfscan.Promotions;

  public abstract class PromotionBase {
    internal PromotionBase(IPromotion promotion, decimal discount, int points, DateTime expires) {
      this.Promotion = promotion;
      this.Discount = discount;
      this.Points = points;
      this.Expires = expires;
    }

    public IPromotion Promotion { get; private set; }
    public decimal Discount { get; private set; }
    public int Points { get; private set; }
    public DateTime Expires { get; private set; }
  }
}
