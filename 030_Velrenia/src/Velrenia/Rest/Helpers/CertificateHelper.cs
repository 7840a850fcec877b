/*
 * Checks the server certificate inside the validation callback that BaseCoreStrategy registers
 * when an expected thumbprint is configured. A certificate passes only if the TLS policy check
 * found no errors and, when a thumbprint is expected, its hash string matches that thumbprint.
 * Each rejection is logged at Info level when ShouldLog is on, and the callback returns false.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Velrenia.Logging;

namespace Velrenia.Rest.Helpers
{
    internal static class CertificateHelper
    {
        public static bool CertificateValidationCallback(ExecuteCoreStrategyContext context, X509Certificate certificate,
            SslPolicyErrors sslPolicyErrors)
        {
            // Any policy error, such as a name mismatch or an untrusted chain, rejects the
            // certificate before the thumbprint is looked at.
            if (sslPolicyErrors != System.Net.Security.SslPolicyErrors.None)
            {
                Log(context, $"Certificate is invalid (sslPolicyErrors={sslPolicyErrors})");
                return false;
            }

            if (!ValidateThumbprint(context, certificate))
            {
                Log(context, "Certificate is invalid (thumbprint=" + certificate.GetCertHashString() + ")");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when no thumbprint is expected. The comparison ignores case, so a lowercase
        /// hex value matches the uppercase string that GetCertHashString returns.
        /// </summary>
        private static bool ValidateThumbprint(ExecuteCoreStrategyContext context, X509Certificate certificate)
        {
            var correctThumprint = true;
            var expectedThumbprint = context.AuthenticationSettings?.ServerCertificateThumbprint;
            if (!string.IsNullOrEmpty(expectedThumbprint) && !string.Equals(expectedThumbprint, certificate.GetCertHashString(), System.StringComparison.OrdinalIgnoreCase))
            {
                correctThumprint = false;
            }

            return correctThumprint;
        }

        private static void Log(ExecuteCoreStrategyContext context, string msg)
        {
            if (context.ShouldLog)
            {
                context.Logger.Write(msg, LogLevel.Info);
            }
        }
    }
}
