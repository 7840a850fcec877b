/*
 * Event data naming the basket and the coupon that was activated; a null coupon is rejected at
 * construction.
 */
using Velrenia.MyScan.Core.Coupons;
using System;

namespace Velrenia.MyScan.Core.Baskets.Coupons
{
  public sealed class CouponActivatedEventArgs : BasketEventArgs
  {
    public Coupon Coupon { get; }

    internal CouponActivatedEventArgs(IBasket basket, Coupon coupon)
      : base(basket)
    {
      Coupon = coupon ?? throw new ArgumentNullException(nameof(coupon));
    }
  }
}
