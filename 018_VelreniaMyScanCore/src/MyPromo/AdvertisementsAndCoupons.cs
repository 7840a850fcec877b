using System.Collections.Generic;
using Velrenia.MyScan.Core.Coupons;

namespace Velrenia.MyScan.Core.MyPromo
{
    /// <summary>
    /// The advertisements and the coupons of a customer, retrieved together.
    /// </summary>
    public sealed class AdvertisementsAndCoupons
    {
        public AdvertisementsAndCoupons(IEnumerable<Advertisement> advertisements, IEnumerable<Coupon> coupons)
        {
            Advertisements = advertisements;
            Coupons = coupons;
        }

        public IEnumerable<Advertisement> Advertisements { get; }

        public IEnumerable<Coupon> Coupons { get; }
    }
}
