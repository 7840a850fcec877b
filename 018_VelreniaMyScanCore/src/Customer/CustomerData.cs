/*
 * Holds customer data in public mutable fields with no constructor or checks, so unset strings
 * stay null, counts zero and flags false until a caller assigns them.
 */
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Customer
{
    /// <summary>
    /// Stellt die Daten des Kunden dar.
    /// </summary>
    public class CustomerData
    {
        public string CardNumber;
        public string Name;
        public string Surname;
        public int VisitCount;
        public int VisitCountTotal;
        public bool IsBlocked;
        public bool IsInactive;
        public bool IsLoyaltyRegistered;
        public bool IsLoyaltyBlocked;
        public bool TermsAccepted;
        /// <summary>
        /// Points is kept as text, so arithmetic needs parsing first.
        /// </summary>
        public string Points;
    }
}
