/*
 * Holds a basket's required and verified ages; only this assembly sets the required age, and Clear
 * zeroes both.
 */
using Velrenia.MyScan.Core.Baskets.AgeVerification;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.AgeVerification
{
    internal class BasketAgeVerification : IBasketAgeVerification
    {
        public int AgeRequired { get; internal set; }

        public int AgeVerified { get; set; }

        internal void Clear()
        {
            AgeRequired = 0;
            AgeVerified = 0;
        }
    }
}
