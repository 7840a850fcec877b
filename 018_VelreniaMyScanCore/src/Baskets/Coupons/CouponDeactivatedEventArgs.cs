/*
 * Event data naming the basket and the coupon that was deactivated; construction throws when the
 * coupon is null.
 */
using Velrenia.MyScan.Core.Coupons;
using System;

namespace Velrenia.MyScan.Core.Baskets.Coupons
{
  public sealed class CouponDeactivatedEventArgs : BasketEventArgs
  {
    public Coupon Coupon { get; }

    internal CouponDeactivatedEventArgs(IBasket basket, Coupon coupon)
      : base(basket)
    {
      Coupon = coupon ?? throw new ArgumentNullException(nameof(coupon));
    }
  }
}
