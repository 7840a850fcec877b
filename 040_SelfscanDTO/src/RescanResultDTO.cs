/*
 * Outcome of a rescan: a numeric status, flags that choose what to include or send, and unused
 * coupons as strings.
 */
namespace Selfscan.DTO
{
    public sealed class RescanResultDTO
    {
        public bool IncludeItems { get; set; }
        public bool SendUnUsedCouponsWithCustomerTicket { get; set; }
        public bool SendDirectDiscountAsGrossPrice { get; set; }
        public int RescanStatus { get; set; }
        public string[] UnusedCoupons { get; set; }
    }
}
