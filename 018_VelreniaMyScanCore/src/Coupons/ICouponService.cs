/*
 * Fetches the coupons for a customer id in a given language.
 */
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Coupons
{
    public interface ICouponService
    {
        IEnumerable<Coupon> Get(string customerId, string language);
    }
}
