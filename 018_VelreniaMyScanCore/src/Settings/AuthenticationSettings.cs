using System.Reflection;
using System.Security.Cryptography.X509Certificates;

namespace Velrenia.MyScan.Core.Settings
{
    /// <summary>
    /// How the app authenticates itself to the server.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class AuthenticationSettings
    {
        public AuthenticationType AuthenticationType { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The thumbprint the server's certificate must have; empty to accept any valid one.
        /// </summary>
        public string ServerCertificateThumbprint { get; set; }

        /// <summary>
        /// The client certificate for <see cref="AuthenticationType.MutualHttpsAuthentication"/>.
        /// </summary>
        public X509Certificate2 Certificate { get; set; }
    }
}
