/*
 * ICouponService that never contacts a server: Get logs the call and returns a new empty list for
 * any customer or language.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Selfscan.Coupons
{
    using Core.Coupons;

    internal sealed class DisconnectedCouponService : ICouponService
    {
        public IEnumerable<Coupon> Get(String customerId, String language)
        {
            LogService.Instance.Info("In DisconnectedCouponService.Get");
            return new List<Coupon>();
        }
    }
}
