/*
 * Event data for a failed coupon deactivation, holding the basket, the required coupon and an
 * error code that ErrorInfo exposes.
 */
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Errors;
using System;

namespace Velrenia.MyScan.Core.Baskets.Coupons
{
  public sealed class DeactivateCouponFailedEventArgs : BasketEventArgs
  {
    public Coupon Coupon { get; }

    public DeactivateCouponErrorCode ErrorCode { get; }

    public ErrorInfo ErrorInfo
    {
      get
      {
        // Same shape as the activation failure, but built with the fixed first value 3 and the
        // deactivation code's value and name.
        return new ErrorInfo(3, (int)ErrorCode, ErrorCode.ToString());
      }
    }

    internal DeactivateCouponFailedEventArgs(IBasket basket, Coupon coupon, DeactivateCouponErrorCode errorCode)
      : base(basket)
    {
      Coupon = coupon ?? throw new ArgumentNullException(nameof(coupon));
      ErrorCode = errorCode;
    }
  }
}
