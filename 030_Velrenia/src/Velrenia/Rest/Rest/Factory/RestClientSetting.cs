/*
 * Immutable settings consumed through IRestClientSetting. Each shorter constructor chains to the
 * full one. The defaults are PureRest mode, a timeout of 20000, and null for the cookie container,
 * extenders and authentication. Null values are allowed: the strategies skip cookies, extenders or
 * authentication when these are missing.
 */
using System.Collections.Generic;
using System.Net;

using Velrenia.Rest.Factory;
using Rest.StrategyPattern;

namespace Velrenia.Rest.Rest.Factory
{
    public class RestClientSetting : IRestClientSetting
    {
        public RestClientSetting()
            : this(RestClientMode.PureRest)
        { }

        public RestClientSetting(RestClientMode restClientMode)
            : this(restClientMode, 20000)
        { }

        public RestClientSetting(int requestTimeout)
            : this(RestClientMode.PureRest, requestTimeout)
        { }

        /// <summary>
        /// Shares this container across all requests that use these settings, so cookies a response
        /// sets are sent on later requests.
        /// </summary>
        public RestClientSetting(CookieContainer cookieContainer)
            : this(RestClientMode.PureRest, 20000, cookieContainer)
        {
        }

        /// <summary>
        /// Always uses PureRest mode. To combine extenders or authentication with Secure mode, use
        /// the full constructor.
        /// </summary>
        public RestClientSetting(CookieContainer cookieContainer, IEnumerable<IStrategy<HttpWebRequest, HttpWebRequest>> httpWebRequestExtenders, AuthenticationSettings authenticationSettings)
            : this(RestClientMode.PureRest, 20000, cookieContainer, httpWebRequestExtenders, authenticationSettings)
        {
        }

        /// <summary>
        /// Stores every argument as given, without validation, so a zero or negative timeout and
        /// null collections are kept as they are.
        /// </summary>
        public RestClientSetting(RestClientMode restClientMode, int requestTimeout, CookieContainer cookieContainer = null, IEnumerable<IStrategy<HttpWebRequest, HttpWebRequest>> httpWebRequestExtenders = null, AuthenticationSettings authenticationSettings = null)
        {
            RestClientMode = restClientMode;
            RequestTimeout = requestTimeout;
            CookieContainer = cookieContainer;
            HttpWebRequestExtenders = httpWebRequestExtenders;
            AuthenticationSettings = authenticationSettings;
        }

        public RestClientMode RestClientMode { get; }
        public int RequestTimeout { get; }
        public CookieContainer CookieContainer { get; }
        public IEnumerable<IStrategy<HttpWebRequest, HttpWebRequest>> HttpWebRequestExtenders { get; }
        public AuthenticationSettings AuthenticationSettings { get; }
    }
}
