/*
 * Provides coupon handling that does nothing: each list getter returns a new empty list,
 * ActivateOnStart defaults to false, and Activate and Deactivate only write an info log line.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Coupons
{
    public sealed class DisconnectedBasketCoupons : IBasketCoupons
    {
        public bool ActivateOnStart { get; set; } = false;

        /// <summary>
        /// A fresh list is built on every read, so anything a caller adds to it is lost.
        /// </summary>
        public IEnumerable<Coupon> Activated { get => new List<Coupon>(); }

        public IEnumerable<Coupon> Available { get => new List<Coupon>(); }

        public IEnumerable<Coupon> Redeemed { get => new List<Coupon>(); }

        public event EventHandler<CouponActivatedEventArgs> CouponActivated;
        public event EventHandler<ActivateCouponFailedEventArgs> ActivateCouponFailed;
        public event EventHandler<CouponDeactivatedEventArgs> CouponDeactivated;
        public event EventHandler<DeactivateCouponFailedEventArgs> DeactivateCouponFailed;

        /// <summary>
        /// No null or basket-state check is made, so any coupon, null included, is accepted with no
        /// effect beyond logging.
        /// </summary>
        public void Activate(Coupon coupon)
        {
            LogService.Instance.Info("In DisconnectedBasketCoupons.Activate");
        }

        public void Deactivate(Coupon coupon)
        {
            LogService.Instance.Info("In DisconnectedBasketCoupons.Deactivate");
        }
    }
}
