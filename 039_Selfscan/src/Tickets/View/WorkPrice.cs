/*
 * Computes one line's net price by applying price modifiers and promotion matches to a price that
 * starts equal to gross. Each step derives a discount from the current NetPrice, rounds it when
 * the settings ask for that, subtracts it, and adds its non-negative part to a discount bucket;
 * points entries only add points. Call order matters: a percentage uses the net price as already
 * reduced, and a price replacement wipes out all earlier discounts. ApplyNetPriceRounding is a
 * separate final step.
 */
using System;
using System.Collections.Generic;

namespace Selfscan.Tickets.View {
  using Selfscan.Tickets.Calculation;
  using Selfscan.Items;
  using Selfscan.Settings;
  using Selfscan.Promotions;

  internal sealed class WorkPrice : Selfscan.Tickets.View.PriceBase {
    /// <summary>
    /// Starts with net equal to gross, no discounts, no promotion points and an empty promotion
    /// list.
    /// </summary>
    internal WorkPrice(
      decimal grossPrice,
      int itemPoints)
      : base(grossPrice, grossPrice, decimal.Zero, decimal.Zero, decimal.Zero, itemPoints, 0) {
      this.Promotions = new List<WorkPromotion>();
    }

    internal WorkPrice(
      decimal grossPrice,
      decimal netPrice,
      decimal itemDiscount,
      decimal liquidationDiscount,
      decimal promotionDiscount,
      int itemPoints,
      int promotionPoints,
      List<WorkPromotion> promotions)
      : base(grossPrice, netPrice, itemDiscount, liquidationDiscount, promotionDiscount, itemPoints, promotionPoints) {
      // Stores the given list itself rather than a copy; Copy passes in a new list.
      this.Promotions = promotions;
    }

    internal List<WorkPromotion> Promotions { get; private set; }

    internal void ApplyModifiers(CalculationContext context, IEnumerable<IPriceModifier> modifiers) {
      foreach (var modifier in modifiers) {
        this.ApplyModifier(context, modifier);
      }
    }

    internal void ApplyModifier(CalculationContext context, IPriceModifier modifier) {
      decimal discount;
      switch (modifier.Type) {
        case PriceType.None:
          discount = 0;
          break;
        case PriceType.Points:
          // The cast truncates toward zero, so a value of 2.9 adds 2 points; NetPrice is left
          // unchanged.
          this.ItemPoints += (int)modifier.Value;
          return;
        case PriceType.GrossPrice:
          return;
        case PriceType.PriceReplacement:
          // A replacement clears every discount and resets net to gross, then picks the discount
          // that makes net equal the value. Example: gross 5.00 with value 3.50 gives discount
          // 1.50 and net 3.50; a value above gross gives a negative discount that raises net.
          this.ItemDiscount = decimal.Zero;
          this.PromotionDiscount = decimal.Zero;
          this.LiquidationDiscount = decimal.Zero;
          this.NetPrice = this.GrossPrice;
          discount = this.NetPrice - modifier.Value;
          break;
        case PriceType.PercentagePriceReduction:
          // Works on the current net, not on gross: a net of 4.00 with value 25 gives a discount
          // of 1.00.
          discount = (this.NetPrice * modifier.Value) / 100;
          break;
        case PriceType.MonetaryPriceReduction:
          discount = modifier.Value;
          break;
        default:
          return;
      }

      // Rounding happens before the subtraction, so NetPrice and the discount bucket both receive
      // the same rounded amount.
      if ((context.Settings.RoundingMoments & RoundingOpportunity.RoundDiscounts) == RoundingOpportunity.RoundDiscounts) {
        discount = context.RoundDiscount(discount);
      }

      // Net takes the full signed discount, while the buckets below record only the positive part.
      this.NetPrice -= discount;

      // Any category not listed here still changes net but adds to no discount bucket.
      switch (modifier.Category) {
        case PriceCategory.Item:
          this.ItemDiscount += Math.Max(decimal.Zero, discount);
          break;
        case PriceCategory.Liquidation:
          this.LiquidationDiscount += Math.Max(decimal.Zero, discount);
          break;
        case PriceCategory.Promotion:
          this.PromotionDiscount += Math.Max(decimal.Zero, discount);
          break;
      }
    }

    internal void ApplyPromotions(CalculationContext context, IEnumerable<IPromotionMatch> promotions) {
      foreach (var promotion in promotions) {
        this.ApplyPromotion(context, promotion);
      }
    }

    internal void ApplyPromotion(CalculationContext context, IPromotionMatch promotion) {
      // Points matches are rounded away from zero, unlike the truncation in ApplyModifier, and are
      // recorded as a WorkPromotion with zero discount.
      if (promotion.Type == PriceType.Points) {
        var points = (int)CalculationContext.RoundAwayFromZero(promotion.Value);
        this.PromotionPoints += points;
        this.Promotions.Add(new WorkPromotion(promotion, decimal.Zero, points));
        return;
      }

      decimal discount;
      switch (promotion.Type) {
        case PriceType.None:
          discount = 0;
          break;
        case PriceType.Points:
          return;
        case PriceType.GrossPrice:
          return;
        case PriceType.PriceReplacement:
          this.ItemDiscount = decimal.Zero;
          this.PromotionDiscount = decimal.Zero;
          this.LiquidationDiscount = decimal.Zero;
          this.NetPrice = this.GrossPrice;
          discount = this.NetPrice - promotion.Value;
          break;
        case PriceType.PercentagePriceReduction:
          discount = (this.NetPrice * promotion.Value) / 100;
          break;
        case PriceType.MonetaryPriceReduction:
          discount = promotion.Value;
          break;
        default:
          return;
      }

      if ((context.Settings.RoundingMoments & RoundingOpportunity.RoundDiscounts) == RoundingOpportunity.RoundDiscounts) {
        discount = context.RoundDiscount(discount);
      }

      this.NetPrice -= discount;
      // Every non-points promotion discount is counted as PromotionDiscount, floored at zero,
      // while the recorded WorkPromotion keeps the signed value.
      this.PromotionDiscount += Math.Max(decimal.Zero, discount);

      this.Promotions.Add(new WorkPromotion(promotion, discount, 0));
    }

    /// <summary>
    /// Rounds the final net price only when the RoundNetPrice flag is set, independent of discount
    /// rounding.
    /// </summary>
    internal void ApplyNetPriceRounding(CalculationContext context) {
      if ((context.Settings.RoundingMoments & RoundingOpportunity.RoundNetPrice) == RoundingOpportunity.RoundNetPrice) {
        this.NetPrice = context.RoundPrice(this.NetPrice);
      }
    }

    internal WorkPrice Copy()
    {
      // The new list can be changed without affecting the original, but the WorkPromotion entries
      // in it are shared.
      return new WorkPrice(GrossPrice, NetPrice, ItemDiscount, LiquidationDiscount, PromotionDiscount, ItemPoints, PromotionPoints, new List<WorkPromotion>(Promotions));
    }
  }
}
