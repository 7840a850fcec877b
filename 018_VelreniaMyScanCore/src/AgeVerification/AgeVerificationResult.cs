/*
 * Immutable outcome of an age check, holding a pass flag and an optional estimated age; only this
 * assembly can construct it.
 */
namespace Velrenia.MyScan.Core.AgeVerification
{
    public sealed class AgeVerificationResult
    {
        internal AgeVerificationResult(bool isVerified, int? estimatedAge)
        {
            IsVerified = isVerified;
            EstimatedAge = estimatedAge;
        }
        
        public bool IsVerified { get; }

        public int? EstimatedAge { get; }
    }
}
