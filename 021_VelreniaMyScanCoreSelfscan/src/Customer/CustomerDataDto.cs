/*
 * Carries customer and loyalty fields as received, with the blocked, inactive and terms flags kept
 * as raw strings that CustomerDataMapper turns into booleans.
 */
namespace Velrenia.MyScan.Core.Selfscan.Customer
{
    public class CustomerDataDto
    {
        public string CardNumber;
        public string Name;
        public string Surname;
        public int VisitCount;
        public int VisitCountTotal;
        public string BlockedFlag;
        public string InactiveFlag;
        public bool IsLoyaltyRegistered;
        public bool IsLoyaltyBlockedFlag;
        public string TermsAccepted;
        public string Points;
    }
}
