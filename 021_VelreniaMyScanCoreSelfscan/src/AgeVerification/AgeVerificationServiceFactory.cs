/*
 * Each call returns a new IAgeVerificationService, and the overload the caller chooses decides
 * which implementation sits behind the interface.
 */
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;

namespace Velrenia.MyScan.Core.Selfscan.AgeVerification
{
    public static class AgeVerificationServiceFactory
    {
        public static IAgeVerificationService Create(IBusinessServerRestClient businessServerRestClient)
        {
            return new AgeVerificationService(businessServerRestClient);
        }

        /// <summary>
        /// This overload takes no client, so the DisconnectedAgeVerificationService it builds never
        /// receives a business server client.
        /// </summary>
        public static IAgeVerificationService Create()
        {
            return new DisconnectedAgeVerificationService();
        }
    }
}
