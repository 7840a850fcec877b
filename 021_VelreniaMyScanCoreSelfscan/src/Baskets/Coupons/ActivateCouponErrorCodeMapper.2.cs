/*
 * Translates a failed ticket result from coupon activation into the error code reported to
 * callers, using a fixed lookup table with a fallback.
 */
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.Selfscan;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Coupons
{
    internal static class ActivateCouponErrorCodeMapper
    {
        /// <summary>
        /// Several distinct results collapse into InvalidCoupon; the table is built once for the
        /// type and is only read afterwards.
        /// </summary>
        static Dictionary<TicketResult, ActivateCouponErrorCode> _resultsDictionary = new Dictionary<TicketResult, ActivateCouponErrorCode>
        {
            { TicketResult.CrmCampaignIdNotPresentError, ActivateCouponErrorCode.NotAvailableCoupon },
            { TicketResult.WorkingTicketCampaignListSaturatedError, ActivateCouponErrorCode.SaturedCouponList},
            { TicketResult.EwalletApplicationError, ActivateCouponErrorCode.InvalidCoupon},
            { TicketResult.WorkingTicketCampaignAlreadyUsedError, ActivateCouponErrorCode.CouponAlreadyActive},
            { TicketResult.CampaignNotApplicable, ActivateCouponErrorCode.InvalidCoupon},
            { TicketResult.GenericCampaignError, ActivateCouponErrorCode.InvalidCoupon}
        };

        internal static ActivateCouponErrorCode Map(TicketResult ticketResult)
        {
            // Any result absent from the table yields Other, Success included; for example,
            // ItemNotFound maps to Other here.
            return _resultsDictionary.TryGetValue(ticketResult, out ActivateCouponErrorCode code) ? code : ActivateCouponErrorCode.Other;
        }
    }
}
