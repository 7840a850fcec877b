/*
 * Read-only client configuration: the mode, the request timeout, an optional cookie container,
 * HttpWebRequest extenders and authentication settings. RestClientSetting implements it.
 */
using System.Collections.Generic;
using System.Net;
using Velrenia.Rest.Rest.Factory;
using Rest.StrategyPattern;

namespace Velrenia.Rest.Factory
{
    public interface IRestClientSetting
    {
        RestClientMode RestClientMode { get; }
        int RequestTimeout { get; }
        CookieContainer CookieContainer { get; }
        IEnumerable<IStrategy<HttpWebRequest, HttpWebRequest>> HttpWebRequestExtenders { get; }
        AuthenticationSettings AuthenticationSettings { get; }
    }
}
