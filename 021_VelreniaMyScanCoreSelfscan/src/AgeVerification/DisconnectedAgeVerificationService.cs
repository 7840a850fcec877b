/*
 * Offline age check that never contacts the server: it logs the call and always rejects.
 */
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Selfscan.AgeVerification
{
    /// <summary>
    /// Defines an age verification service in disconnected mode
    /// </summary>
    sealed class DisconnectedAgeVerificationService : IAgeVerificationService
    {
        /// <summary>
        /// Verifies the age
        /// </summary>
        /// <param name="age">Age</param>
        /// <param name="image">Byte array with image</param>
        /// <returns>Returns a failed AgeVerificationResult object</returns>
        public AgeVerificationResult VerifyAge(int age, byte[] image)
        {
            LogService.Instance.Info("VerifyAge in Disconnected mode.");
            // The estimated age is 0 here, while the online mapper leaves a missing age as null;
            // both arguments are ignored.
            return new AgeVerificationResult(false, 0);
        }
    }
}
