namespace Velrenia.MyScan.Core.Baskets.Coupons
{
    /// <summary>
    /// Codes returned when a coupon is not deactivated.
    /// </summary>
    public enum DeactivateCouponErrorCode
    {
        /// <summary>
        /// Basket not found.
        /// </summary>
        BasketNotFound = 0,

        /// <summary>
        /// Coupon not found.
        /// </summary>
        CouponNotFound = 1,

        /// <summary>
        /// Coupon not active.
        /// </summary>
        CouponNotActive,

        /// <summary>
        /// Other error.
        /// </summary>
        Other,

        /// <summary>
        /// Deactivation not allowed in current company setup.
        /// </summary>
        DeactivationNotAllowed,

        /// <summary>
        /// Service unavailable.
        /// </summary>
        ServiceUnavailable,

        /// <summary>
        /// Basket is cancelled.
        /// </summary>
        BasketCancelled = 6,

        /// <summary>
        /// The coupon is already deactivated.
        /// </summary>
        AlreadyDeactivated,

        /// <summary>
        /// The deactivation failed.
        /// </summary>
        DeactivationFailed,

        /// <summary>
        /// Invalid coupon.
        /// </summary>
        InvalidCoupon,

        /// <summary>
        /// The coupon is not applied.
        /// </summary>
        NotAppliedCoupon,

        /// <summary>
        /// The coupon is not available.
        /// </summary>
        NotAvailableCoupon
    }
}
