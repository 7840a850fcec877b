using Velrenia.MyScan.Core.Baskets.AgeVerification;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    /// DisconnectedBasketAgeVerification class
    /// </summary>
    public sealed class DisconnectedBasketAgeVerification:IBasketAgeVerification
    {
        /// <summary>
        /// AgeRequired property
        /// </summary>
        public int AgeRequired
        {
            get; internal set;
        }
        /// <summary>
        /// AgeVerified property
        /// </summary>
        public int AgeVerified
        {
            get; set;
        }
    }
}
