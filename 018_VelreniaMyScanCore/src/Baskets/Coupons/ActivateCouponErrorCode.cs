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
        BasketCancelled = 5,

        /// <summary>
        /// The coupon is not available.
        /// </summary>
        NotAvailableCoupon,

        /// <summary>
        /// The list of coupons is full.
        /// </summary>
        SaturedCouponList,

        /// <summary>
        /// Invalid coupon.
        /// </summary>
        InvalidCoupon,

        /// <summary>
        /// An item in the basket prevents the activation.
        /// </summary>
        ItemInBasket,

        /// <summary>
        /// The coupon is blocked.
        /// </summary>
        CouponBlocked,

        /// <summary>
        /// The coupon is not valid on this day.
        /// </summary>
        UnavailableDay
    }
}
