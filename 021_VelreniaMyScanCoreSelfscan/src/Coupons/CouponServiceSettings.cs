/*
 * Immutable holder for the media URI path that CouponService joins to coupon image URIs; null is
 * rejected.
 */
using System;

namespace Velrenia.MyScan.Core.Selfscan.Coupons
{
    public sealed class CouponServiceSettings
    {
        public CouponServiceSettings(string mediaUriPath)
        {
            MediaUriPath = mediaUriPath ?? throw new ArgumentNullException(nameof(mediaUriPath));
        }

        public string MediaUriPath { get; }
    }
}
