/*
 * Request-preparation steps shared by the single-part and multipart strategies, each reading the
 * per-request ExecuteCoreStrategyContext. The derived GetWebRequest methods call them in a fixed
 * order: Basic authentication header, certificate validation callback, cookie container,
 * extenders, then custom headers, all before the body is written. Missing settings are tolerated:
 * a null cookie container, extender list or authentication settings just skips that step.
 */
using System;
using System.Net;
using System.Text;
using System.Web;

using Velrenia.Logging;
using Velrenia.Rest.Helpers;
using Rest.Interface;
using Rest.StrategyPattern;

namespace Velrenia.Rest.Rest.Helpers
{
    internal abstract class BaseCoreStrategy
    {
        /// <summary>
        /// Logs the Cookie header the container would send for requestUri. It is called before
        /// sending and after receiving, so the second entry also shows cookies the server set.
        /// </summary>
        protected void LogCookies(ExecuteCoreStrategyContext context, Uri requestUri, string message)
        {
            if (context.ShouldLog && context.CookieContainer != null)
            {
                var cookies = context.CookieContainer.GetCookieHeader(requestUri);
                context.Logger.Write(
                    $"Cookies present in CookieContainer {message}: {cookies}",
                    Velrenia.Logging.LogLevel.Debug2);
            }
        }

        protected void LogDebug(ExecuteCoreStrategyContext context, string message)
        {
            if (context.ShouldLog)
            {
                context.Logger.Write(message, Velrenia.Logging.LogLevel.Debug2);
            }
        }

        /// <summary>
        /// Runs the extenders in list order, each receiving the previous one's output; for example,
        /// [A, B] yields B.Run(A.Run(request)).
        /// </summary>
        protected HttpWebRequest RunExtenders(HttpWebRequest httpWebRequest, ExecuteCoreStrategyContext context)
        {
            if (context.HttpWebRequestExtenders != null)
            {
                foreach (var extender in context.HttpWebRequestExtenders)
                {
                    httpWebRequest = extender.Run(httpWebRequest);
                }
            }

            return httpWebRequest;
        }

        /// <summary>
        /// Adds an Authorization: Basic header from the URI's user info first.
        /// AuthenticationSettings are used only when the URI carries no user name.
        /// </summary>
        internal void SetBasicAuthentication(WebRequest httpWebRequest, Uri requestUri,
            ExecuteCoreStrategyContext context)
        {
            // With no user info, UserInfo is an empty string, so Split returns one empty element
            // and the settings branch is taken.
            var userinfo = requestUri.UserInfo != null ? requestUri.UserInfo.Split(new[] { ':' }) : null;
            const string headerEncoding = "ISO-8859-1";

            if (userinfo != null && userinfo.Length >= 1 && !string.IsNullOrEmpty(userinfo[0]))
            {
                try
                {
                    // Percent-decodes each part, so 'p%40ss' becomes 'p@ss'. Only the first two
                    // colon-separated parts are used.
                    string userName = HttpUtility.UrlDecode(userinfo[0]);
                    if (userinfo.Length > 1 && !string.IsNullOrEmpty(userinfo[1]))
                    {
                        string password = HttpUtility.UrlDecode(userinfo[1]);
                        // For example, user info 'user:p%40ss' becomes 'user:p@ss', which is then
                        // Base64-encoded from its ISO-8859-1 bytes. A user name with no password
                        // is encoded alone, without a colon.
                        userName = $"{userName}:{password}";
                    }

                    var httpBasicHeader = Convert.ToBase64String(Encoding.GetEncoding(headerEncoding).GetBytes(userName));
                    httpWebRequest.Headers.Add("Authorization", "Basic " + httpBasicHeader);

                    if (context.ShouldLog)
                    {
                        context.Logger.Write(
                            $"Authorization Basic header was added for this request {requestUri.GetComponents(UriComponents.HttpRequestUrl, UriFormat.UriEscaped)}",
                            LogLevel.Info);
                    }
                }
                catch (Exception e)
                {
                    // Logs and rethrows, so a failure in decoding, encoding or adding the header
                    // stops the request from being built.
                    context.Logger.Write(
                        $"The following error was encounterd while adding basic authenticaion: {e.Message}",
                        LogLevel.Error);
                    throw;
                }
            }
            else if (context.AuthenticationSettings != null && !string.IsNullOrEmpty(context.AuthenticationSettings.Username))
            {
                // A null Password still yields 'name:', because string interpolation turns null
                // into an empty string.
                var userName = $"{context.AuthenticationSettings.Username}:{context.AuthenticationSettings.Password}";
                var httpBasicHeader = Convert.ToBase64String(Encoding.GetEncoding(headerEncoding).GetBytes(userName));
                httpWebRequest.Headers.Add("Authorization", "Basic " + httpBasicHeader);
            }
        }

        /// <summary>
        /// Registers a callback for this request only when a thumbprint is configured; otherwise
        /// the request's callback stays unset.
        /// </summary>
        protected void SetCertificateValidationCallback(HttpWebRequest httpWebRequest, ExecuteCoreStrategyContext context)
        {
            if (!string.IsNullOrEmpty(context.AuthenticationSettings?.ServerCertificateThumbprint))
            {
                // The lambda captures context, so during the handshake the check can read the
                // expected thumbprint and the logger.
                httpWebRequest.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => CertificateHelper.CertificateValidationCallback(context, certificate, sslPolicyErrors);
            }
        }

        protected void SetCookies(HttpWebRequest httpWebRequest, ExecuteCoreStrategyContext context)
        {
            if (context.CookieContainer != null)
            {
                // Sharing one container lets cookies set by one response be sent on later requests
                // built with the same context settings.
                httpWebRequest.CookieContainer = context.CookieContainer;
            }
        }

        /// <summary>
        /// Copies request.Headers, which must not be null, then adds the secured-transfer header as
        /// 'True' or 'False'. A name already present gets the value appended, not replaced.
        /// </summary>
        protected void SetHeaders(WebRequest webRequest, IRestRequest request, bool securedParameterTransferHeader)
        {
            foreach (var header in request.Headers)
            {
                webRequest.Headers.Add(header.Key, header.Value);
            }

            webRequest.Headers.Add(Constants.SecuredParameterTransferHeader, securedParameterTransferHeader.ToString());
        }
    }
}
