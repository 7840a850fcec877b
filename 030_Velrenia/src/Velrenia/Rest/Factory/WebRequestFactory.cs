/*
 * Creates the web request for a URL with the Accept header and automatic decompression already
 * set; strategies receive it through the shared Instance.
 */
using System.Net;

namespace Velrenia.Rest.Factory
{
    internal class WebRequestFactory : IWebRequestFactory
    {
        private static WebRequestFactory _instance;

        public static IWebRequestFactory Instance => _instance ?? (_instance = new WebRequestFactory());

        public WebRequest Create(string uriString, string acceptValue, DecompressionMethods automatiDecompressionMethods)
        {
            // The cast assumes an http or https URL; other schemes yield other request types and
            // the cast throws.
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uriString);
            httpWebRequest.Accept = acceptValue;
            httpWebRequest.AutomaticDecompression = automatiDecompressionMethods;
            return httpWebRequest;
        }
    }
}
