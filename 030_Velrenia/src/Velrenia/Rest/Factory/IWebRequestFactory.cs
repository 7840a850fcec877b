/*
 * Creates the WebRequest for a URI with the given Accept value and automatic decompression.
 */
using System.Net;

namespace Velrenia.Rest.Factory
{
    internal interface IWebRequestFactory
    {
        WebRequest Create(string uriString, string acceptValue, DecompressionMethods automatiDecompressionMethods);        
    }
}
