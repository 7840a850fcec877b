/*
 * Sends REST requests and turns their HTTP responses into raw bytes, a live stream, or
 * RestResponse objects with status, UTF-8 text and optionally deserialized data. Every call builds
 * a fresh strategy context from the client's settings, and the injected strategy factory picks, by
 * URL, the strategy that performs the request. The Execute methods fold errors into the response
 * object, while the Download methods let them propagate. The serializer map uses a
 * containment-based comparer, so a response content type with parameters still finds its
 * serializer. Dispose releases the last streamed response and any disposable request extenders.
 */
namespace Velrenia.Rest
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;

    using global::Rest.Interface;
    using global::Rest.StrategyPattern;

    using Velrenia.Logging;
    using Velrenia.Rest.Helpers;
    using Velrenia.Rest.Rest.Factory;
    using Velrenia.Rest.Serializers;
    using Velrenia.Serialization;
    using Velrenia.Serialization.Json;
    using Velrenia.Serialization.Xml;

    /// <summary>
    /// Rest client
    /// </summary>
    public class RestClient : IRestClient, IDisposable
    {
        #region Fields

        /// <summary>
        /// Keyed with ContentTypeComparer, so keys match when one contains the other; the same
        /// instance is handed to every strategy context.
        /// </summary>
        internal readonly Dictionary<string, ISerializer> _serializers;

        private readonly ILogWriter _log;

        /// <summary>
        /// Fixed at construction from whether a log writer was given; every logging branch checks
        /// it instead of the writer.
        /// </summary>
        private readonly bool _shouldLog;

        private readonly CookieContainer _cookieContainer;

        private readonly IStrategyFactory<string, ExecuteCoreStrategyContext, HttpWebResponse, Task<HttpWebResponse>> _executeCoreStrategyFactory;

        /// <summary>
        /// Holds only the response from the latest DownloadStream or DownloadStreamAsync call, kept
        /// open so the caller can read its stream. Each such call replaces it, and Dispose releases
        /// the one stored.
        /// </summary>
        private HttpWebResponse _httpResponse;

        /// <summary>
        /// Created empty and never replaced; callers add to it through HttpWebRequestExtenders.
        /// </summary>
        private readonly List<IStrategy<HttpWebRequest, HttpWebRequest>> _httpWebRequestExtenders;

        private readonly AuthenticationSettings _authenticationSettings;

        private const string _noContentTypeHeaderAvailable = "No ContentType header is available";

        /// <summary>
        /// Chunk size for GetByteData reads; the decoder's char buffer is sized from it.
        /// </summary>
        private const int BufferSize = 32768;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RestClient"/> class without logging.
        /// </summary>
        public RestClient()
            : this((ILogWriter)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestClient"/> class.
        /// </summary>
        /// <param name="log">The log writer.</param>
        public RestClient(ILogWriter log)
            : this(null, log)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestClient"/> class.
        /// </summary>
        /// <param name="serializers">The serializers by content type.</param>
        /// <param name="log">The log writer.</param>
        public RestClient(IDictionary<string, ISerializer> serializers, ILogWriter log)
            : this(serializers, log, Velrenia.Rest.Factory.PureRestExecuteCoreStrategyFactory.Instance, null, null)
        {
        }

        /// <summary>
        /// Copies the given map into a new comparer-keyed dictionary, or installs the defaults when
        /// none is given. Two given keys that the comparer calls equal, such as application/xml and
        /// application/xml+blueprint, make Add throw, because both hash like application/xml and
        /// one contains the other.
        /// </summary>
        internal RestClient(IDictionary<string, ISerializer> serializers, ILogWriter log,
            IStrategyFactory<string, ExecuteCoreStrategyContext, HttpWebResponse, Task<HttpWebResponse>> executeCoreStrategyFactory,
            CookieContainer cookieContainer = null, AuthenticationSettings authenticationSettings = null)
        {
            _executeCoreStrategyFactory = executeCoreStrategyFactory;
            _serializers = new Dictionary<string, ISerializer>(new global::Rest.ContentTypeComparer());

            if (serializers != null)
            {
                foreach (var serializer in serializers)
                {
                    _serializers.Add(serializer.Key, serializer.Value);
                }
            }
            else
            {
                // Each default serializer is wrapped in EmptyOrNullStreamSerializerDecorator, and
                // the JSON and XML instances each serve two content types.
                var jsonSerializer = new EmptyOrNullStreamSerializerDecorator(new JsonSerializer());
                var xmlSerializer = new EmptyOrNullStreamSerializerDecorator(new XmlSerializer());
                var octetStreamSerializer = new EmptyOrNullStreamSerializerDecorator(new OctetStreamSerializer());
                var formUrlEncodedSerializer = new EmptyOrNullStreamSerializerDecorator(new FormUrlEncodedSerializer());

                _serializers.Add("application/json", jsonSerializer);
                // text/plain bodies are read with the JSON serializer, and text/html bodies with
                // the octet-stream serializer.
                _serializers.Add("text/plain", jsonSerializer);
                _serializers.Add("application/xml", xmlSerializer);
                _serializers.Add("text/xml", xmlSerializer);
                _serializers.Add("text/html", octetStreamSerializer);
                _serializers.Add("application/x-www-form-urlencoded", formUrlEncodedSerializer);
            }

            _log = log;
            _shouldLog = log != null;
            // Default timeout in milliseconds; RestClientFactory overrides it only when a setting
            // gives a nonzero value.
            RequestTimeout = 20000;
            _httpWebRequestExtenders = new List<IStrategy<HttpWebRequest, HttpWebRequest>>();
            _cookieContainer = cookieContainer;
            _authenticationSettings = authenticationSettings;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the request timeout in milliseconds.
        /// </summary>
        public int RequestTimeout { get; set; }

        /// <summary>
        /// Gets the extenders applied to each http web request.
        /// </summary>
        public List<IStrategy<HttpWebRequest, HttpWebRequest>> HttpWebRequestExtenders
        {
            // Returns the live list rather than a copy, so additions made after construction reach
            // the next request through CreateStrategyContext.
            get
            {
                return _httpWebRequestExtenders;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Executes the request and returns the response body as bytes.
        /// </summary>
        /// <param name="request">The rest request.</param>
        /// <returns>The response body.</returns>
        public byte[] DownloadData(IRestRequest request)
        {
            // The response is disposed once its body has been buffered into bytes; any exception
            // from the strategy reaches the caller.
            using (var httpResponse = ExecuteCore(request))
            {
                return GetByteData(httpResponse);
            }
        }

        /// <summary>
        /// Executes the request and returns the response stream.
        /// </summary>
        /// <param name="request">The rest request.</param>
        /// <returns>The response stream.</returns>
        public Stream DownloadStream(IRestRequest request)
        {
            // Unlike DownloadData, the response is not disposed here because the returned stream
            // belongs to it; it stays in _httpResponse until Dispose.
            _httpResponse = ExecuteCore(request);
            return _httpResponse.GetResponseStream();
        }

        /// <summary>
        /// Executes the request.
        /// </summary>
        /// <param name="request">The rest request.</param>
        /// <returns>The rest response.</returns>
        public IRestResponse Execute(IRestRequest request)
        {
            // Success stays false unless the whole body is read. A WebException that carries an
            // HTTP response still fills status, content type and body, while any other exception
            // only sets ErrorException.
            var response = new RestResponse { Request = request };
            try
            {
                using (var httpResponse = ExecuteCore(request))
                {
                    SetResponseData(response, httpResponse);
                    response.Success = true;
                }
            }
            catch (WebException webException)
            {
                SetResponseOnWebException(response, webException);
            }
            catch (Exception exception)
            {
                response.ErrorException = exception;
            }

            return response;
        }

        /// <summary>
        /// Executes the request asynchronously.
        /// </summary>
        /// <param name="request">The rest request.</param>
        /// <returns>The rest response.</returns>
        public async Task<IRestResponse> ExecuteAsync(IRestRequest request)
        {
            // Same flow as Execute, with the strategy run asynchronously and continuations not
            // tied to the caller's synchronization context.
            var response = new RestResponse { Request = request };
            try
            {
                using (var httpResponse = await ExecuteCoreAsync(request).ConfigureAwait(false))
                {
                    SetResponseData(response, httpResponse);
                    response.Success = true;
                }
            }
            catch (WebException webException)
            {
                SetResponseOnWebException(response, webException);
            }
            catch (Exception exception)
            {
                response.ErrorException = exception;
            }

            return response;
        }

        /// <summary>
        /// Executes the request and deserializes the response body.
        /// </summary>
        /// <typeparam name="T">The type of the response data.</typeparam>
        /// <param name="request">The rest request.</param>
        /// <returns>The typed rest response.</returns>
        public IRestResponse<T> Execute<T>(IRestRequest request)
        {
            var response = new RestResponse<T> { Request = request };
            try
            {
                using (var httpResponse = ExecuteCore(request))
                {
                    // Resolves to the generic SetResponseData overload, which also copies headers
                    // and deserializes Data. If deserialization throws, the catch below records
                    // it; status, content type and RawContent stay filled and Success stays false.
                    SetResponseData(response, httpResponse);
                    response.Success = true;
                }
            }
            catch (WebException webException)
            {
                // The error path uses the non-generic overload, so Data stays default and headers
                // are not copied.
                SetResponseOnWebException(response, webException);
            }
            catch (Exception exception)
            {
                response.ErrorException = exception;
            }

            return response;
        }

        /// <summary>
        /// Executes the request asynchronously and deserializes the response body.
        /// </summary>
        /// <typeparam name="T">The type of the response data.</typeparam>
        /// <param name="request">The rest request.</param>
        /// <returns>The typed rest response.</returns>
        public async Task<IRestResponse<T>> ExecuteAsync<T>(IRestRequest request)
        {
            var response = new RestResponse<T> { Request = request };
            try
            {
                using (var httpResponse = await ExecuteCoreAsync(request).ConfigureAwait(false))
                {
                    SetResponseData(response, httpResponse);
                    response.Success = true;
                }
            }
            catch (WebException webException)
            {
                SetResponseOnWebException(response, webException);
            }
            catch (Exception exception)
            {
                response.ErrorException = exception;
            }

            return response;
        }

        /// <summary>
        /// Executes the request asynchronously and returns the response body as bytes.
        /// </summary>
        /// <param name="request">The rest request.</param>
        /// <returns>The response body.</returns>
        public async Task<byte[]> DownloadDataAsync(IRestRequest request)
        {
            // Async counterpart of DownloadData; the response is disposed after buffering.
            using (var httpResponse = await ExecuteCoreAsync(request).ConfigureAwait(false))
            {
                return GetByteData(httpResponse);
            }
        }

        /// <summary>
        /// Executes the request asynchronously and returns the response stream.
        /// </summary>
        /// <param name="request">The rest request.</param>
        /// <returns>The response stream.</returns>
        public async Task<Stream> DownloadStreamAsync(IRestRequest request)
        {
            // Like DownloadStream, replaces the stored response, which Dispose releases later.
            _httpResponse = await ExecuteCoreAsync(request).ConfigureAwait(false);
            return _httpResponse.GetResponseStream();
        }

        /// <summary>
        /// Releases the last response and all disposable request extenders.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases the last response and all disposable request extenders.
        /// </summary>
        /// <param name="disposing">Whether the call comes from Dispose.</param>
        public void Dispose(bool disposing)
        {
            // Releases the response kept by the last DownloadStream call, if any.
            if (_httpResponse != null)
            {
                ((IDisposable)_httpResponse).Dispose();
            }

            if (_httpWebRequestExtenders != null)
            {
                // Extenders are disposed only when they implement IDisposable; the list itself is
                // left intact.
                foreach (var extender in _httpWebRequestExtenders.Where(candidate => candidate is IDisposable))
                {
                    ((IDisposable)extender).Dispose();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Buffers the body in 32768-byte chunks; when logging, it also decodes each chunk to text
        /// for one Debug entry. The stateful UTF-8 decoder carries a multi-byte character split
        /// across two chunks into the next call. The char buffer sized by GetMaxCharCount always
        /// holds one chunk's output.
        /// </summary>
        private byte[] GetByteData(HttpWebResponse httpResponse)
        {
            using (var memoryStream = new MemoryStream())
            {
                string content = string.Empty;
                byte[] buffer = new byte[BufferSize];
                int bytesRead;
                var decoder = Encoding.UTF8.GetDecoder();
                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(BufferSize)];

                while ((bytesRead = httpResponse.GetResponseStream().Read(buffer, 0, buffer.Length)) > 0)
                {
                    memoryStream.Write(buffer, 0, bytesRead);
                    if (_shouldLog)
                    {
                        content += new string(chars, 0, decoder.GetChars(buffer, 0, bytesRead, chars, 0));
                    }
                }

                if (_shouldLog)
                {
                    _log.Write(string.Format("Content of RestResponse: {0}", content), LogLevel.Debug);
                }

                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Fills status and body from the error response when the exception carries an HTTP one, as
        /// for an error status. A timeout or connection failure has no response, leaving those
        /// fields unset.
        /// </summary>
        private void SetResponseOnWebException(RestResponse response, WebException we)
        {
            var httpWebResponse = we.Response as HttpWebResponse;
            if (httpWebResponse != null)
            {
                SetResponseData(response, httpWebResponse);
            }

            response.ErrorException = we;
            response.Success = false;
        }

        /// <summary>
        /// Used for untyped responses and for every WebException: copies status and content type
        /// and reads the whole body as UTF-8 text, without copying headers.
        /// </summary>
        private void SetResponseData(RestResponse response, HttpWebResponse httpWebResponse)
        {
            response.ContentType = httpWebResponse.ContentType;
            response.StatusCode = httpWebResponse.StatusCode;
            response.StatusDescription = httpWebResponse.StatusDescription;
            response.RawContent = GetRawContent(httpWebResponse);

            if (_shouldLog)
            {
                _log.Write("ContentType of RestResponse: " + response.ContentType, LogLevel.Debug);
                _log.Write("Content of RestResponse: " + response.RawContent, LogLevel.Debug);
                _log.Write(string.Format("Content Length {0}", response.RawContent?.Length), LogLevel.Debug);
            }
        }

        /// <summary>
        /// Buffers the whole response stream, then decodes it as UTF-8 whatever charset the content
        /// type names; an empty body gives an empty string. Position is reset to zero so the Read
        /// gets the bytes just copied rather than nothing.
        /// </summary>
        private string GetRawContent(HttpWebResponse httpWebResponse)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var responseStream = httpWebResponse.GetResponseStream())
                {
                    responseStream.CopyTo(memoryStream);
                    memoryStream.Position = 0;
                    byte[] bytes = new byte[memoryStream.Length];
                    memoryStream.Read(bytes, 0, (int)memoryStream.Length);
                    return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>
        /// Typed counterpart of SetResponseData: it also copies every response header and keeps the
        /// buffered body for Data. Deserialization runs after the text has been set, because
        /// DeserializeStream decides from RawContent and ContentType.
        /// </summary>
        private void SetResponseData<T>(RestResponse<T> response, HttpWebResponse httpResponse)
        {
            response.ContentType = httpResponse.ContentType;
            response.StatusCode = httpResponse.StatusCode;
            response.StatusDescription = httpResponse.StatusDescription;

            foreach (string headerName in httpResponse.Headers.AllKeys)
            {
                // Each header name becomes one entry holding the value string that Headers.Get
                // returns for it.
                response.Headers.Add(headerName, httpResponse.Headers.Get(headerName));
            }

            using (var memoryStream = new MemoryStream())
            {
                using (var responseStream = httpResponse.GetResponseStream())
                {
                    responseStream.CopyTo(memoryStream);
                    memoryStream.Position = 0;
                    byte[] bytes = new byte[memoryStream.Length];
                    memoryStream.Read(bytes, 0, (int)memoryStream.Length);
                    response.RawContent = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                    // Rewinds the buffer because the Read above left it at the end; without this
                    // the serializer would see an empty stream.
                    memoryStream.Position = 0;

                    if (_shouldLog)
                    {
                        _log.Write("ContentType of RestResponse: " + response.ContentType, LogLevel.Debug);
                        _log.Write("Content of RestResponse: " + response.RawContent, LogLevel.Debug);
                        _log.Write(string.Format("Content Length {0}", memoryStream.Length), LogLevel.Debug);
                    }

                    response.Data = DeserializeStream(response, memoryStream);
                }
            }
        }

        /// <summary>
        /// Picks the strategy from the request URL and runs it with a fresh context; which URL gets
        /// which strategy depends on the injected factory.
        /// </summary>
        private HttpWebResponse ExecuteCore(IRestRequest request)
        {
            return _executeCoreStrategyFactory.GetStrategy(request.RequestUriString).Run(CreateStrategyContext(request));
        }

        private async Task<HttpWebResponse> ExecuteCoreAsync(IRestRequest request)
        {
            return await _executeCoreStrategyFactory.GetStrategyAsync(request.RequestUriString).RunAsync(CreateStrategyContext(request)).ConfigureAwait(false);
        }

        /// <summary>
        /// Snapshots the current RequestTimeout for this request. The serializer map, extender list
        /// and cookie container are shared by reference, so changes to them affect later requests.
        /// </summary>
        private ExecuteCoreStrategyContext CreateStrategyContext(IRestRequest request)
        {
            return new ExecuteCoreStrategyContext
            {
                Logger = _log,
                RequestTimeout = RequestTimeout,
                Serializers = _serializers,
                ShouldLog = _shouldLog,
                RestRequest = request,
                HttpWebRequestExtenders = HttpWebRequestExtenders,
                CookieContainer = _cookieContainer,
                AuthenticationSettings = _authenticationSettings
            };
        }

        private T DeserializeStream<T>(RestResponse<T> response, Stream memoryStream)
        {
            // An empty body, or the literal null in any letter case, gives default(T), such as
            // null for a class or 0 for int. This happens before the content type is checked, so a
            // bodiless response without a content type does not throw.
            if (response.RawContent.Length == 0 || (response.RawContent.Length == 4 && string.Equals(response.RawContent, "null", StringComparison.OrdinalIgnoreCase)))
            {
                return default(T);
            }

            if (string.IsNullOrEmpty(response.ContentType))
            {
                if (_shouldLog)
                {
                    _log.Write(_noContentTypeHeaderAvailable, LogLevel.Debug);
                }

                // Thrown inside SetResponseData, so Execute<T> records it as ErrorException after
                // status and RawContent are set.
                throw new ArgumentNullException("ContentType", _noContentTypeHeaderAvailable);
            }

            ISerializer serializer;
            // Lookup goes through ContentTypeComparer: application/json; charset=utf-8 hashes like
            // application/json because it contains that text. Equals holds because it contains the
            // key, so the JSON serializer is found.
            if (_serializers.TryGetValue(response.ContentType, out serializer))
            {
                return serializer.Deserialize<T>(memoryStream);
            }

            string message = "Serializer not available for contentType = " + response.ContentType;
            if (_shouldLog)
            {
                _log.Write(message, LogLevel.Debug);
            }

            // No comparer match: the ArgumentException names the content type and ends up as the
            // response's ErrorException.
            throw new ArgumentException(message, "ContentType");
        }

        #endregion
    }
}
