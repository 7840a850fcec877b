/*
 * Translates a failed ticket result from coupon deactivation into the error code reported to
 * callers, using a fixed table with Other as the fallback.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.Selfscan;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Coupons
{
    internal static class DeactivateCouponErrorCodeMapper
    {
        /// <summary>
        /// AlphanumericGsBarcodeNotPresent and CrmCampaignIdNotPresentError both map to
        /// NotAvailableCoupon, the same code the activation mapper gives
        /// CrmCampaignIdNotPresentError.
        /// </summary>
        private static Dictionary<TicketResult, DeactivateCouponErrorCode> _resultsDictionary =
            new Dictionary<TicketResult, DeactivateCouponErrorCode>
            {
                {TicketResult.AlphanumericGsBarcodeNotPresent, DeactivateCouponErrorCode.NotAvailableCoupon},
                {TicketResult.CrmCampaignIdNotPresentError, DeactivateCouponErrorCode.NotAvailableCoupon},
                {TicketResult.ItemNotFound, DeactivateCouponErrorCode.NotAppliedCoupon},
                {TicketResult.ScanEntryIsAlreadyDeactivated, DeactivateCouponErrorCode.AlreadyDeactivated},
                {TicketResult.StringsPositionMoreThanTicketSize, DeactivateCouponErrorCode.InvalidCoupon},
                {TicketResult.DeactivationError, DeactivateCouponErrorCode.DeactivationFailed}
            };

        internal static DeactivateCouponErrorCode Map(TicketResult ticketResult)
        {
            // Unlisted results fall through to Other; GenericCampaignError, for example, becomes
            // Other here, while the activation mapper turns it into InvalidCoupon.
            return _resultsDictionary.TryGetValue(ticketResult, out var errorCode)
                ? errorCode
                : DeactivateCouponErrorCode.Other;
        }
    }
}
