/*
 * Event data for a failed coupon activation, holding the basket, the required coupon and an error
 * code that ErrorInfo exposes.
 */
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Errors;
using System;

namespace Velrenia.MyScan.Core.Baskets.Coupons
{
  public sealed class ActivateCouponFailedEventArgs : BasketEventArgs
  {
    public Coupon Coupon { get; }

    public ActivateCouponErrorCode ErrorCode { get; }

    public ErrorInfo ErrorInfo
    {
      get
      {
        // Builds a new ErrorInfo on every read from the fixed value 2, the code's integer value
        // and its enum name.
        return new ErrorInfo(2, (int)ErrorCode, ErrorCode.ToString());
      }
    }

    internal ActivateCouponFailedEventArgs(IBasket basket, Coupon coupon, ActivateCouponErrorCode errorCode)
      : base(basket)
    {
      Coupon = coupon ?? throw new ArgumentNullException(nameof(coupon));
      ErrorCode = errorCode;
    }
  }
}
