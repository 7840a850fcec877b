using System;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer
{
    /// <summary>
    /// To be able to point the MyScan app to the endpoints of a Selfscan Backend installation the MyScan Application will no longer
    /// get the server configuration url directly from the installer. Instead the url will be enhanced with the name of the required plugin.
    /// To enable this functionality without changing a lot of code in the NullBusinessServerRestClient, ConfigurationSettingsContainerService
    /// and other affected classes this class contains the feature of resolving the plugin names out of the base url.
    /// It also provides backward compatibility to already configured app installations, because these were already configured with a
    /// full url. This means that resolving the url will be skipped when installed in an installation which was configured with such a URL.
    /// </summary>
    internal class MyScanPluginUriParser
    {
        /// <summary>
        /// From the given url the NullBackendRestClient Uris will be resolved if required.
        /// Background: URL configured by installer in the past contains already plugin names. (Not necessary in new installations)
        /// If the url does not contain the plugin names, this methods will append the plugin names and return the uris.
        /// </summary>
        /// <example>
        /// [server]/SelfscanEnginePlugin (installation before Selfscan v3.27.17.0) 
        ///   This enhances the base uri with the plugin names (since configuration button is used in newer versions of MyScan in this should not be used): 
        ///   SelfscanEnginePluginUri: [server]/SelfscanEnginePlugin
        ///   DevicePluginUri: [server]/Device
        ///   ShoppingListPluginUri: [server]/ShoppingList
        /// [server] (normal installation)
        /// 
        /// Returns with the resolved Uris.
        /// </example>
        /// <param name="baseServerUri">Base server uri</param>
        /// <param name="appendPluginName">true if the plugins name shoould be appended to the baseServerUri.</param>
        /// <returns>Returns MyScanPluginUris</returns>
        public MyScanPluginUris Get(string baseServerUri, bool appendPluginName)
        {
            var selfScanEnginePluginUri = baseServerUri;
            var devicePluginUri = baseServerUri;
            var shoppingListPluginUri = baseServerUri;
            if (!string.IsNullOrEmpty(baseServerUri))
            {
                Uri serverUri;
                if (baseServerUri.EndsWith("SelfscanEnginePlugin/", StringComparison.OrdinalIgnoreCase))
                {
                    serverUri = new Uri(baseServerUri.TrimEnd('/'));
                }
                else
                {
                    serverUri = new Uri(baseServerUri);
                }
                if (serverUri.AbsolutePath.EndsWith("SelfscanEnginePlugin", StringComparison.OrdinalIgnoreCase) || serverUri.AbsolutePath.Equals("/"))
                {
                    if (appendPluginName)
                    {
                        selfScanEnginePluginUri = new Uri(serverUri, "SelfscanEnginePlugin").AbsoluteUri;
                        devicePluginUri = new Uri(serverUri, "Device").AbsoluteUri;
                        shoppingListPluginUri = new Uri(serverUri, "ShoppingList").AbsoluteUri;
                    }
                }
            }
            return new MyScanPluginUris(selfScanEnginePluginUri, devicePluginUri, shoppingListPluginUri);
        }
    }
}
