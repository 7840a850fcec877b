using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Coupons
{
    /// <summary>
    /// Stellt einen Service bereit, um Coupon-Daten zu bekommen.
    /// </summary>
    internal class LogCouponService : ICouponService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="LogCouponService"/> Klasse.
        /// </summary>
        /// <param name="couponService">Ein Coupon-Service.</param>
        public LogCouponService(ICouponService couponService)
        {
            _couponService = couponService ?? throw new ArgumentNullException(nameof(couponService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        /// <summary>
        /// Ruft die Coupon-Daten ab.
        /// </summary>
        /// <param name="customerId">Die Mitgliedsnummer.</param>
        /// <param name="language">Die Kommunikationssprache.</param>
        /// <returns>Eine Enumerable von Coupons.</returns>
        public IEnumerable<Coupon> Get(string customerId, string language)
        {
            return _logExecutor.Execute(nameof(Get), () => _couponService.Get(customerId, language));
        }

        private readonly ICouponService _couponService;
        private readonly LogExecutor _logExecutor;
    }
}
