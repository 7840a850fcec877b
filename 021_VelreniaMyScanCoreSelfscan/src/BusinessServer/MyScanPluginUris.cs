using System;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer
{
    /// <summary>
    /// Contains the server uris required to communicate with BackendServer plugins.
    /// </summary>
    public class MyScanPluginUris
    {
        /// <summary>
        /// SelfscanEnginePluginUri - Used by PurchaseBackendNullClient
        /// </summary>
        public string SelfScanEnginePluginUri { get; }

        /// <summary>
        /// DevicePluginUri - Used by ValidationRestClient and FailedActionRestClient
        /// </summary>
        public string DevicePluginUri { get; }

        /// <summary>
        /// ShoppingList - Used by ShoppingListRestClient
        /// </summary>
        public string ShoppingListPluginUri { get; }

        public MyScanPluginUris(string selfScanEnginePluginUri, string devicePluginUri, string shoppingListPluginUri)
        {
            if (string.IsNullOrEmpty(selfScanEnginePluginUri)) throw new ArgumentNullException(nameof(selfScanEnginePluginUri), nameof(selfScanEnginePluginUri) + " cannot be null or empty string.");
            SelfScanEnginePluginUri = selfScanEnginePluginUri;

            if (string.IsNullOrEmpty(devicePluginUri)) throw new ArgumentNullException(nameof(devicePluginUri), nameof(devicePluginUri) + " cannot be null or empty string.");
            DevicePluginUri = devicePluginUri;

            if (string.IsNullOrEmpty(shoppingListPluginUri)) throw new ArgumentNullException(nameof(shoppingListPluginUri), nameof(shoppingListPluginUri) + " cannot be null or empty string.");
            ShoppingListPluginUri = shoppingListPluginUri;
        }
    }
}
