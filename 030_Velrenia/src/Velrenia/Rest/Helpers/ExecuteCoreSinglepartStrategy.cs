/*
 * Sends a request as an ordinary HTTP call: the URL, verb and content type come straight from the
 * IRestRequest, and the body, if any, is the serialized content. Run builds the request with
 * GetWebRequest, blocks on GetResponse and logs cookies; the async subclass reuses the same
 * builder. Setup follows the same order as the multipart strategy: authentication, certificate
 * check, cookies and extenders first, then headers, then the body, because ContentLength and
 * headers cannot change once the request stream is open.
 */
using Velrenia.Rest.Factory;
using Velrenia.Rest.Rest.Helpers;
using Rest.Interface;
using Rest.StrategyPattern;
using System;
using System.Net;

namespace Velrenia.Rest.Helpers
{
    internal class ExecuteCoreSinglepartStrategy : BaseCoreStrategy, IStrategy<ExecuteCoreStrategyContext, HttpWebResponse>
    {
        protected readonly IWebRequestFactory _webRequestFactory;

        public ExecuteCoreSinglepartStrategy(IWebRequestFactory webRequestFactory)
        {
            _webRequestFactory = webRequestFactory ?? throw new ArgumentNullException(nameof(webRequestFactory));
        }

        public HttpWebResponse Run(ExecuteCoreStrategyContext workParameter)
        {
            return ExecuteCoreSinglePart(workParameter.RestRequest, workParameter);
        }

        private HttpWebResponse ExecuteCoreSinglePart(IRestRequest request, ExecuteCoreStrategyContext context)
        {
            var requestUri = new Uri(request.RequestUriString);
            var webRequest = GetWebRequest(request, context, requestUri);
            // The caller owns the returned response and must dispose it.
            var response = (HttpWebResponse)webRequest.GetResponse();

            LogCookies(context, requestUri, Constants.AfterGettingResponse);

            return response;
        }

        protected WebRequest GetWebRequest(IRestRequest request, ExecuteCoreStrategyContext context, Uri requestUri)
        {
            // The full URI, including query and user info, is passed on unchanged, unlike the
            // multipart strategy, which strips the query.
            var webRequest = _webRequestFactory.Create(request.RequestUriString, request.Accept, DecompressionMethods.Deflate | DecompressionMethods.GZip);
            webRequest.ContentType = request.ContentType;
            // Uses the verb name from the enum; for example, Method.DELETE gives "DELETE".
            webRequest.Method = request.Method.ToString();
            webRequest.Timeout = context.RequestTimeout;
            SetBasicAuthentication(webRequest, requestUri, context);

            // Only an HttpWebRequest gets the certificate check, cookies, connection logging and
            // extenders.
            if (webRequest is HttpWebRequest httpWebRequest)
            {
                if (context.ShouldLog)
                {
                    var servicePoint = httpWebRequest.ServicePoint;
                    LogDebug(context, $"Endpoint address: {servicePoint.Address}. Number of current connections: {servicePoint.CurrentConnections}. Connection limit: {servicePoint.ConnectionLimit}.");
                }

                SetCertificateValidationCallback(httpWebRequest, context);
                SetCookies(httpWebRequest, context);

                //HACK: Disable 100-continue
                httpWebRequest.ServicePoint.Expect100Continue = false;

                // The object an extender returns replaces the request for all later steps.
                webRequest = RunExtenders(httpWebRequest, context);
            }

            // false marks this request as not using secured parameter transfer.
            SetHeaders(webRequest, request, false);

            LogDebug(context, "URI of RestRequest: " + request.RequestUriString);

            SetRequestStream(webRequest, request, context);

            LogCookies(context, requestUri, "before sending the request");
            return webRequest;
        }

        /// <summary>
        /// A GET never gets a body. Otherwise the content is serialized by the serializer
        /// registered for request.ContentType and logged as UTF-8 before it is sent.
        /// </summary>
        protected void SetRequestStream(WebRequest webRequest, IRestRequest request, ExecuteCoreStrategyContext context)
        {
            if (request.Method == Method.GET)
            {
                return;
            }

            if (request.Content != null)
            {
                // Throws KeyNotFoundException when no serializer is registered for the content
                // type.
                var serializedContent = context.Serializers[request.ContentType].Serialize(request.Content);
                if (context.ShouldLog)
                {
                    var debugString = System.Text.Encoding.UTF8.GetString(serializedContent, 0, serializedContent.Length);

                    context.Logger.Write(FormattableString.Invariant($"Content of RestRequest: {debugString}"),
                        Velrenia.Logging.LogLevel.Debug2);
                }

                // ContentLength must be set before GetRequestStream opens the stream.
                webRequest.ContentLength = serializedContent.Length;

                using (var dataStream = webRequest.GetRequestStream())
                {
                    dataStream.Write(serializedContent, 0, serializedContent.Length);
                }
            }
            else
            {
                //we always set 0 due to issues when sending POST/PUT requests to endpoints that have nothing to return (void)
                if (request.Method == Method.POST || request.Method == Method.PUT)
                {
                    // A DELETE with null content matches neither branch, so no length is set for
                    // it.
                    webRequest.ContentLength = 0;
                }
            }
        }
    }
}
