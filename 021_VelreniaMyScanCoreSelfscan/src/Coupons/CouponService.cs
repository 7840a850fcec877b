/*
 * Fetches a customer's coupons from the business server through the injected REST client and turns
 * them into Coupon objects. Each image path is combined with the media URI from
 * CouponServiceSettings through FilePathFormatter. Both dependencies are checked for null at
 * construction, so Get can use them without further checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velrenia.MyScan.Core.Selfscan.Coupons
{
    using Core.Coupons;
    using Velrenia.MyScan.Core.Logging;
    using Velrenia.MyScan.Core.Selfscan.BusinessServer;

    internal class CouponService : ICouponService
    {
        private IBusinessServerRestClient _businessServerRestClient;
        private CouponServiceSettings _couponServiceSettings;

        public CouponService(IBusinessServerRestClient businessServerRestClient, CouponServiceSettings couponServiceSettings)
        {
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));
            _couponServiceSettings = couponServiceSettings ?? throw new ArgumentNullException(nameof(couponServiceSettings));
        }

        public IEnumerable<Coupon> Get(string customerId, string language)
        {
            LogService.Instance.Debug("CouponService - Get Start retrieving Coupons.");
            var couponsDTO = _businessServerRestClient.GetCoupons(customerId, language);
            LogService.Instance.Debug("CouponService - Get Retrieved Coupons.");
            // Coupons with a null, empty or whitespace barcode are dropped. Where and Select are
            // deferred, so the filtering and mapping run only when the caller enumerates the
            // result, after Get has returned.
            return couponsDTO
                        .Where(c => !string.IsNullOrWhiteSpace(c.Barcode))
                        .Select(cDTO => new Coupon(cDTO.Barcode, cDTO.Title, cDTO.Body, FilePathFormatter.ConcatenateOrReplace(_couponServiceSettings.MediaUriPath, cDTO.ImageUri), cDTO.AllowActivation));
        }
    }
}
