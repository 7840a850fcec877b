/*
 * Translates a selfscan TicketResult into the app's ActivateCouponErrorCode through a fixed lookup
 * table, returning Other for any result the table lacks.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.Selfscan;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Coupons
{
    internal static class ActivateCouponErrorCodeMapper
    {
        /// <summary>
        /// Two results, already used and already activated, both become CouponAlreadyActive, so the
        /// table cannot be read backwards to recover the ticket result.
        /// </summary>
        private static Dictionary<TicketResult, ActivateCouponErrorCode> _resultsDictionary =
            new Dictionary<TicketResult, ActivateCouponErrorCode>
            {
                {TicketResult.CouponAlreadyUsed, ActivateCouponErrorCode.CouponAlreadyActive},
                {TicketResult.CouponAlreadyActivated, ActivateCouponErrorCode.CouponAlreadyActive},
                {TicketResult.ItemInBasket, ActivateCouponErrorCode.ItemInBasket},
                {TicketResult.CouponBlacklisted, ActivateCouponErrorCode.CouponBlocked},
                {TicketResult.UnknownCoupon, ActivateCouponErrorCode.CouponNotFound},
                {TicketResult.DayNotValidForCoupon, ActivateCouponErrorCode.UnavailableDay}
            };

        internal static ActivateCouponErrorCode Map(TicketResult ticketResult)
        {
            // An unlisted result yields Other instead of throwing.
            return _resultsDictionary.TryGetValue(ticketResult, out var result)
                ? result
                : ActivateCouponErrorCode.Other;
        }
    }
}
