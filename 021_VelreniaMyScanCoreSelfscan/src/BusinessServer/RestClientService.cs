/*
 * Builds an IRestClientSetting from BaseSettings and an optional CookieContainer, then asks
 * RestClientFactory.Instance for a client built from that setting. The mode is Secure when
 * UseSecuredParameterTransfer is set and PureRest otherwise. The timeout is fixed, and the
 * Authentication section, when present, decides which AuthenticationSettings and HTTP extenders
 * are supplied. A new setting object is built on every call; nothing is cached here.
 */
using Velrenia.Logging;
using Velrenia.Rest;
using Velrenia.Rest.Factory;
using Velrenia.MyScan.Core.Settings;
using Rest.StrategyPattern;
using System;
using System.Collections.Generic;
using System.Net;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer
{
    public class RestClientService : IRestClientService
    {
        /// <summary>
        /// 20000 ms, so 20 seconds, used for every client this service creates.
        /// </summary>
        private const int RequestTimeoutInMilliseconds = 20000;

        public Rest.IRestClient CreateRestClient(Velrenia.MyScan.Core.Settings.BaseSettings settings, ILogWriter logWriter, CookieContainer cookieContainer)
        {
            IRestClientSetting restClientSetting = CreateRestClientSetting(settings, cookieContainer);
            return RestClientFactory.Instance.GetRestClient(restClientSetting, logWriter);
        }

       
        internal static IRestClientSetting CreateRestClientSetting(Velrenia.MyScan.Core.Settings.BaseSettings settings, CookieContainer cookieContainer)
        {
            ParameterCheck.CheckNotNull(settings, nameof(settings));

            RestClientMode restMode = settings.UseSecuredParameterTransfer ? RestClientMode.Secure : RestClientMode.PureRest;

           Rest.Rest.Factory.AuthenticationSettings authenticationSettings = null;
            List<IStrategy<HttpWebRequest, HttpWebRequest>> httpExtenders = null;
            // Without an Authentication section, both authenticationSettings and httpExtenders
            // stay null.
            if(settings.Authentication != null)
            {
                switch (settings.Authentication.AuthenticationType)
                {
                    // Even with no authentication, a configured server certificate thumbprint is
                    // still passed on.
                    case AuthenticationType.None:
                        authenticationSettings = CreateAuthenticationSettings(settings.Authentication.ServerCertificateThumbprint);
                        break;
                    // Mutual HTTPS passes the thumbprint and also attaches the client certificate
                    // through an HTTP extender.
                    case AuthenticationType.MutualHttpsAuthentication:
                        authenticationSettings = CreateAuthenticationSettings(settings.Authentication.ServerCertificateThumbprint);
                        httpExtenders = CreateHttpExtenders(settings.Authentication.Certificate);
                        break;
                    case AuthenticationType.BasicAuthentication:
                        // Basic authentication always produces a settings object, even when the
                        // thumbprint is empty.
                        authenticationSettings = CreateAuthenticationSettings(settings.Authentication.Username, settings.Authentication.Password, settings.Authentication.ServerCertificateThumbprint);
                        break;
                    default:
                        // Any AuthenticationType not listed above stops client creation with
                        // ArgumentOutOfRangeException.
                        throw new ArgumentOutOfRangeException();
                }
            }

            return new Rest.Rest.Factory.RestClientSetting(restMode, RequestTimeoutInMilliseconds, cookieContainer, httpExtenders, authenticationSettings);
        }

        private static Rest.Rest.Factory.AuthenticationSettings CreateAuthenticationSettings(string serverCertificateThumbprint)
        {
            // A null or empty thumbprint yields null, so no authentication settings reach the
            // factory.
            if(!string.IsNullOrEmpty(serverCertificateThumbprint))
            {
                return new Rest.Rest.Factory.AuthenticationSettings
                {
                    ServerCertificateThumbprint = serverCertificateThumbprint
                };
            }

            return null;
        }

        private static Rest.Rest.Factory.AuthenticationSettings CreateAuthenticationSettings(string username, string password, string serverCertificateThumbprint)
        {
            return new Rest.Rest.Factory.AuthenticationSettings
            {
                Username = username,
                Password = password,
                ServerCertificateThumbprint = serverCertificateThumbprint
            };
        }

        private static List<IStrategy<HttpWebRequest, HttpWebRequest>> CreateHttpExtenders(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            // A null certificate yields a null list, so mutual HTTPS then runs without any
            // certificate extender.
            if (certificate != null)
            {
                return new List<IStrategy<HttpWebRequest, HttpWebRequest>>
                {
                    new Rest.Helpers.CertificateExtender(certificate)
                };
            }

            return null;
        }
    }
}
