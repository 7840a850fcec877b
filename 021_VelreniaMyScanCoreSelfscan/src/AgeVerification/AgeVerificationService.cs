/*
 * Performs an online age check: VerifyAge rejects a null image, sends the age and image to the
 * business server client, and maps the returned DTO through AgeVerificationResultMapper.
 */
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using NAgeVerification = Velrenia.AgeVerification.Dto;
using System;

namespace Velrenia.MyScan.Core.Selfscan.AgeVerification
{

    /// <summary>
    /// Defines an age verification service
    /// </summary>
    class AgeVerificationService : IAgeVerificationService
    {
        /// <summary>
        /// Constructor for the AgeVerificationService
        /// </summary>
        /// <param name="businessServerRestClient">Business server instance</param>
        public AgeVerificationService(IBusinessServerRestClient businessServerRestClient)
        {
            // When no client is given, this fails at construction rather than on the first
            // VerifyAge call.
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException("businessServerRestClient");
        }

        /// <summary>
        /// Verifies the age
        /// </summary>
        /// <param name="age">Age</param>
        /// <param name="image">Byte array with image</param>
        /// <returns>Returns an AgeVerificationResult object</returns>
        public AgeVerificationResult VerifyAge(int age, byte[] image)
        {
            // Checked before the server call so a null image is never sent; the age value is
            // passed on unchecked.
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            // Nothing here catches, so any exception from the client reaches the caller.
            var result = _businessServerRestClient.VerifyAge(age, image);
            return AgeVerificationResultMapper.Map(result);
        }

        /// <summary>
        /// Configures the business server instance to use
        /// </summary>
        private IBusinessServerRestClient _businessServerRestClient;

    }
}
