/*
 * Holds the server address, store id, login details and certificate thumbprint for one store, the
 * type taken by the app engine factory.
 */
namespace Velrenia.MyScan.Mobile.Models
{
    public sealed class StoreData
    {
        /// <summary>
        /// Internal, so only this assembly can make an empty instance and fill it through the
        /// internal setters.
        /// </summary>
        internal StoreData()
        {
        }

        /// <summary>
        /// Stores all six values as given, with no null or format checks.
        /// </summary>
        public StoreData(string serverUri, string storeId, string authenticationType, string authenticationUser, string authenticationPassword, string serverCertificateThumbprint)
        {
            ServerUri = serverUri;
            StoreId = storeId;
            AuthenticationType = authenticationType;
            AuthenticationUser = authenticationUser;
            AuthenticationPassword = authenticationPassword;
            ServerCertificateThumbprint = serverCertificateThumbprint;
        }

        public string ServerUri { get; internal set; }
        public string StoreId { get; internal set; }
        public string AuthenticationType { get; internal set; }
        public string AuthenticationUser { get; internal set; }
        public string AuthenticationPassword { get; internal set; }
        public string ServerCertificateThumbprint { get; internal set; }

    }
}
