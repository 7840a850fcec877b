using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Coupons;

namespace Velrenia.MyScan.Core.Baskets.Coupons
{
    /// <summary>
    /// Handles coupons for a basket
    /// </summary>
    public interface IBasketCoupons
    {
        /// <summary>
        /// Coupons on available for customer to active
        /// </summary>
        IEnumerable<Coupon> Available { get; }

        /// <summary>
        /// Coupons currently activated
        /// </summary>
        IEnumerable<Coupon> Activated { get; }

        /// <summary>
        /// Coupons previously activated in this basket and successfully added to items
        /// </summary>
        IEnumerable<Coupon> Redeemed { get; }

        /// <summary>
        /// Gets and sets whether coupons kept active for new basket or should they be deactivated
        /// </summary>
        bool ActivateOnStart { get; set; }

        /// <summary>
        /// Activate a coupon for use when shopping
        /// </summary>
        /// <param name="coupon">Coupon that should be activated</param>
        void Activate(Coupon coupon);

        /// <summary>
        /// A coupon was activated successfully
        /// </summary>
        event EventHandler<CouponActivatedEventArgs> CouponActivated;

        /// <summary>
        /// Activation of a coupon failed
        /// </summary>
        event EventHandler<ActivateCouponFailedEventArgs> ActivateCouponFailed;

        /// <summary>
        /// Deactivate a coupon.
        /// </summary>
        /// <param name="coupon">Coupon that should be deactivated</param>
        void Deactivate(Coupon coupon);

        /// <summary>
        /// A coupon was deactivated successfully
        /// </summary>
        event EventHandler<CouponDeactivatedEventArgs> CouponDeactivated;

        /// <summary>
        /// Deactivation of a coupon failed
        /// </summary>
        event EventHandler<DeactivateCouponFailedEventArgs> DeactivateCouponFailed;
    }
}
