/*
 * Builds configured RestClient instances behind IRestClientFactory, exposed through one static
 * instance. The settings-based overload turns a possibly null setting into a mode, cookie
 * container and authentication settings. It then creates the client through CreateRestClient and
 * applies the timeout and request extenders to it. The mode-based overloads go straight to
 * CreateRestClient. The mode alone decides which strategy factory the client uses to send
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

using global::Rest.Interface;
using global::Rest.StrategyPattern;

using Velrenia.Logging;
using Velrenia.Rest.Helpers;
using Velrenia.Rest.Rest.Factory;
using Velrenia.Serialization;

namespace Velrenia.Rest.Factory
{
    public class RestClientFactory : IRestClientFactory
    {
        #region private static readonly fields

        private static readonly IRestClientFactory _me = new RestClientFactory();

        #endregion

        public static IRestClientFactory Instance => _me;

        public IRestClient GetRestClient(IRestClientSetting restClientSetting)
        {
            return GetRestClient(restClientSetting, null);
        }

        public IRestClient GetRestClient(RestClientMode restClientMode)
        {
            return GetRestClient(restClientMode, null, null);
        }

        public IRestClient GetRestClient(RestClientMode restClientMode, ILogWriter restlog)
        {
            return GetRestClient(restClientMode, null, restlog);
        }

        /// <summary>
        /// A null setting yields a PureRest client with no cookies, no authentication, the client's
        /// own default timeout and no extenders. Serializers are always null here, so the client
        /// falls back to its default content-type map.
        /// </summary>
        public IRestClient GetRestClient(IRestClientSetting restClientSetting, ILogWriter restLog)
        {
            var restClientMode = (restClientSetting == null) ? RestClientMode.PureRest : restClientSetting.RestClientMode;
            var cookieContainer = restClientSetting != null ? restClientSetting.CookieContainer : null;
            var authSettings = restClientSetting != null ? restClientSetting.AuthenticationSettings : null;
            var restClient = CreateRestClient(restClientMode, null, restLog, cookieContainer, authSettings);

            var requestTimeout = restClientSetting != null ? restClientSetting.RequestTimeout : 0;
            // Zero means unset: the client keeps the 20000 ms default from its constructor.
            if(requestTimeout != 0)
            {
                restClient.RequestTimeout = requestTimeout;
            }

            if(restClientSetting != null && restClientSetting.HttpWebRequestExtenders != null)
            {
                // Extenders are appended to the client's live list, so they are passed into the
                // context of every request it sends.
                foreach(var httpWebRequestExtender in restClientSetting.HttpWebRequestExtenders)
                {
                    restClient.HttpWebRequestExtenders.Add(httpWebRequestExtender);
                }
            }

            return restClient;
        }

        public IRestClient GetRestClient(RestClientMode mode, IDictionary<string, ISerializer> serializers, ILogWriter log)
        {
            return CreateRestClient(mode, serializers, log);
        }

        private static RestClient CreateRestClient(RestClientMode mode, IDictionary<string, ISerializer> serializers,
            ILogWriter log, CookieContainer cookieContainer = null,
            AuthenticationSettings authenticationSettings = null)
        {
            // Only PureRest and Secure are handled; any other mode throws a plain Exception naming
            // the mode. Each call creates a new strategy factory instance.
            switch (mode)
            {
                case RestClientMode.PureRest:
                    return new RestClient(serializers, log, new PureRestExecuteCoreStrategyFactory(), cookieContainer, authenticationSettings);
                case RestClientMode.Secure:
                    return new RestClient(serializers, log, new SecuredExecuteCoreStrategyFactory(), cookieContainer, authenticationSettings);
                default:
                    throw new Exception(string.Format(CultureInfo.InvariantCulture, "RestClientMode not yet implemented: {0}", mode));
            }
        }
    }
}
