namespace Velrenia.MyScan.Core.AgeVerification
{
    public interface IAgeVerificationService
    {
        /// <summary>
        /// Initializes age and image to be verified.
        /// </summary>
        /// <param name="age">Age to be verified.</param>
        /// <param name="image">Image of customer to be verified.</param>
        /// <returns>Age verification result data object.</returns>
        AgeVerificationResult VerifyAge(int age, byte[] image);
    }
}
