/*
 * Holds credentials for the Basic header and an optional expected server-certificate thumbprint.
 */
namespace Velrenia.Rest.Rest.Factory
{
    public class AuthenticationSettings
    {
        public string Username { get; set; }
        public string Password { get; set; }

        public string ServerCertificateThumbprint { get; set; }
    }
}
