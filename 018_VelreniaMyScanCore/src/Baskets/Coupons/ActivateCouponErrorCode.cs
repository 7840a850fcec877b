namespace Velrenia.MyScan.Core.Baskets.Coupons
{
    /// <summary>
    /// Codes returned when a coupon is not activated.
    /// </summary>
    public enum ActivateCouponErrorCode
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
        /// Coupon already activated.
        /// </summary>
        CouponAlreadyActive,

        /// <summary>
        /// Other error.
        /// </summary>
        Other,

        /// <summary>
        /// Service unavailable.
        /// </summary>
        ServiceUnavailable,

        /// <summary>
        /// Basket is cancelled.
        /// </summary>
        BasketCancelled = 5
    }
}
