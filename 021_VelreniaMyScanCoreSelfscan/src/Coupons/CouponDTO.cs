/*
 * Serializable coupon record with settable properties; CouponService reads its Barcode, Title,
 * Body, ImageUri and AllowActivation, leaving Id and Active unused.
 */
namespace Velrenia.MyScan.Core.Selfscan.Coupons
{
    using System;

    [Serializable]
    public sealed class CouponDTO
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }

        public string ImageUri { get; set; }

        public string Barcode { get; set; }

        public bool AllowActivation { get; set; }

        public bool Active { get; set; }
    }
}
