/*
 * Sends a request as one multipart/mixed POST whose body carries both the URI query string and the
 * serialized payload, instead of putting them in the URL. Run builds the HttpWebRequest with
 * GetWebRequest, blocks on GetResponse and logs cookies; the async subclass reuses GetWebRequest
 * and only awaits the response. GetWebRequest sets transport options, authentication, the
 * certificate check, cookies and extenders first, then headers, and writes the body last, because
 * headers and ContentLength must be final before the request stream opens. The real HTTP verb
 * travels in an override header.
 */
using Velrenia.Rest.Factory;
using Velrenia.Rest.Rest.Helpers;
using Rest.Interface;
using Rest.StrategyPattern;
using System;
using System.Net;

namespace Velrenia.Rest.Helpers
{
    /// <summary>
    /// A strategy over ExecuteCoreStrategyContext, which supplies the timeout, serializers,
    /// cookies, extenders and logging for one request.
    /// </summary>
    internal class ExecuteCoreMultipartStrategy : BaseCoreStrategy, IStrategy<ExecuteCoreStrategyContext, HttpWebResponse>
    {
        /// <summary>
        /// Shared with the async subclass, which builds its request through the same GetWebRequest.
        /// </summary>
        protected readonly IWebRequestFactory _webRequestFactory;

        public ExecuteCoreMultipartStrategy(IWebRequestFactory webRequestFactory)
        {
            if (webRequestFactory == null)
            {
                throw new ArgumentNullException(nameof(webRequestFactory));
            }

            _webRequestFactory = webRequestFactory;
        }

        public HttpWebResponse Run(ExecuteCoreStrategyContext workParameter)
        {
            return ExecuteCoreMultipart(workParameter.RestRequest, workParameter);
        }

        private HttpWebResponse ExecuteCoreMultipart(IRestRequest request, ExecuteCoreStrategyContext context)
        {
            // Throws UriFormatException when RequestUriString is not an absolute URI.
            var requestUri = new Uri(request.RequestUriString);
            var webRequest = GetWebRequest(request, context, requestUri);
            // The response is not disposed here, so the caller owns it and must dispose it.
            var response = (HttpWebResponse)webRequest.GetResponse();

            LogCookies(context, requestUri, Constants.AfterGettingResponse);

            return response;
        }

        /// <summary>
        /// Returns a fully prepared request with the body already written, so the caller only has
        /// to fetch the response.
        /// </summary>
        protected WebRequest GetWebRequest(IRestRequest request, ExecuteCoreStrategyContext context, Uri requestUri)
        {
            var uri = requestUri.GetComponents(UriComponents.Host | UriComponents.Path | UriComponents.Port | UriComponents.Scheme,
                UriFormat.UriEscaped);
            var webRequest = _webRequestFactory.Create(uri, request.Accept, DecompressionMethods.Deflate | DecompressionMethods.GZip);
            webRequest.ContentType = "multipart/mixed; boundary=\"" + Constants.Boundarystring + "\"";
            // Always POST, whatever request.Method holds. The real verb goes into the override
            // header below.
            webRequest.Method = "POST";
            webRequest.Timeout = context.RequestTimeout;
            // Passes the original requestUri, so user info removed from the URL above can still
            // become a Basic header.
            SetBasicAuthentication(webRequest, requestUri, context);

            // The certificate check, cookies, connection logging and extenders apply only when the
            // factory returned an HttpWebRequest.
            var webRequestChild = webRequest as HttpWebRequest;
            if (webRequestChild != null)
            {
                if (context.ShouldLog)
                {
                    var servicePoint = webRequestChild.ServicePoint;
                    context.Logger.Write(
                        $"Endpoint address: {servicePoint.Address}. Number of current connections: {servicePoint.CurrentConnections}. Connection limit: {servicePoint.ConnectionLimit}.",
                        Velrenia.Logging.LogLevel.Debug2);
                }

                SetCertificateValidationCallback(webRequestChild, context);
                SetCookies(webRequestChild, context);

                //HACK: Disable 100-continue
                webRequestChild.ServicePoint.Expect100Continue = false;

                // An extender may return a different request object, so its result replaces
                // webRequest before headers and body are added.
                webRequest = RunExtenders(webRequestChild, context);
            }

            // Copies the custom headers and adds the secured-transfer header as True. Restricted
            // names such as Content-Type make WebHeaderCollection.Add throw ArgumentException.
            SetHeaders(webRequest, request, true);
            // For example, Method.PUT sends X-Http-Method-Override: PUT.
            webRequest.Headers.Add(Helpers.Constants.HttpMethodOverrideHeader, request.Method.ToString());

            LogDebug(context,
                FormattableString.Invariant($"URI of secured RestRequest: {request.RequestUriString}"));

            // Must run after every header is set, because opening the request stream sends the
            // headers.
            SetRequestStream(webRequest, request, context, requestUri);

            LogCookies(context, requestUri, "before sending the request");
            return webRequest;
        }

        /// <summary>
        /// Builds the whole body in a MemoryStream first, so the exact byte count is known for
        /// ContentLength before the request stream opens.
        /// </summary>
        private void SetRequestStream(WebRequest webRequest, IRestRequest request, ExecuteCoreStrategyContext context, Uri requestUri)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                // Running total of the UTF-8 bytes written. It is used both as ContentLength and
                // as the number of bytes copied, so it must equal what the buffer holds.
                var size = 0;
                size += StreamStringWrite(stream, "--" + Constants.Boundarystring + "\r\n");
                size += StreamStringWrite(stream, Helpers.Constants.ContentTypeHeader + ": " + Strings.FormUrlEncodedContent + "\r\n" + "\r\n");
                // The first part holds the query without its '?'. For example, '?id=5&x=1' writes
                // 'id=5&x=1' plus CRLF, 10 bytes. An empty query still gives a part that holds
                // only CRLF.
                size += StreamStringWrite(stream, requestUri.Query.TrimStart('?') + "\r\n");

                // The second part is added only for non-GET requests that have content. Content on
                // a GET is ignored.
                if (request.Method != Method.GET && request.Content != null)
                {
                    size += StreamStringWrite(stream, "--" + Constants.Boundarystring + "\r\n");
                    size += StreamStringWrite(stream, Helpers.Constants.ContentTypeHeader + ": " + request.ContentType + "\r\n" + "\r\n");
                    // The serializer is chosen by the request's ContentType. A content type with
                    // no registered serializer throws KeyNotFoundException, and a null ContentType
                    // throws ArgumentNullException.
                    var serializedContent = context.Serializers[request.ContentType].Serialize(request.Content);
                    size += serializedContent.Length;
                    stream.Write(serializedContent, 0, serializedContent.Length);
                    size += StreamStringWrite(stream, "\r\n");
                }

                // Closing delimiter; the trailing '--' ends the multipart body.
                size += StreamStringWrite(stream, "--" + Constants.Boundarystring + "--" + "\r\n");

                webRequest.ContentLength = size;
                using (var dataStream = webRequest.GetRequestStream())
                {
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    var br = new System.IO.BinaryReader(stream);
                    // Copies exactly size bytes, starting from the beginning of the buffer, to the
                    // network stream.
                    dataStream.Write(br.ReadBytes(size), 0, size);
                }

                // Logging happens after the body is sent. It rereads the same buffer from the
                // start and decodes it as UTF-8, so binary payload bytes may show up as
                // replacement characters.
                if (context.ShouldLog)
                {
                    using (var br = new System.IO.BinaryReader(stream))
                    {
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        var bytes = br.ReadBytes(size);
                        var debugString = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                        context.Logger.Write(
                            FormattableString.Invariant($"Content of secure RestRequest: {debugString}"),
                            Velrenia.Logging.LogLevel.Debug2);
                    }
                }
            }
        }
        /// <summary>
        /// Writes str as UTF-8 and returns the byte count, not the character count; for example,
        /// 'é' adds 2.
        /// </summary>
        private int StreamStringWrite(System.IO.Stream stream, string str)
        {
            var b = System.Text.Encoding.UTF8.GetBytes(str);
            stream.Write(b, 0, b.Length);

            return b.Length;
        }
    }
}
