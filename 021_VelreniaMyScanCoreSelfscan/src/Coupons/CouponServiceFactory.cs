/*
 * Each call builds a new coupon service, and the overload the caller picks is the only thing that
 * decides between server-backed and serverless behavior.
 */
namespace Velrenia.MyScan.Core.Selfscan.Coupons
{
    using Velrenia.MyScan.Core.Coupons;
    using Velrenia.MyScan.Core.Selfscan.BusinessServer;

    public static class CouponServiceFactory
    {
        /// <summary>
        /// Both arguments are passed straight to the service without any checks here.
        /// </summary>
        public static ICouponService Create(IBusinessServerRestClient businessServerRestClient, CouponServiceSettings couponServiceSettings)
        {
            return new CouponService(businessServerRestClient, couponServiceSettings);
        }

        public static ICouponService Create()
        {
            return new DisconnectedCouponService();
        }
    }
}
