/*
 * Wraps an IRestClient to send GET requests with URL-encoded query parameters and an optional
 * Accept header, then checks the response. Get and GetAsync follow the same steps: build the URI
 * with BuildUri, execute the request, and reject a null response, an unsuccessful one, or one with
 * null Data. Any exception inside the try, including those checks, is logged in full and replaced
 * by a RestClientServiceException that carries only the caller's error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Velrenia.Logging;
using Velrenia.Rest;
using Rest.Interface;

namespace Velrenia.ParametersService.RestClientService
{
    internal class RestClientService : IRestClientService
    {
        private readonly IRestClient _restClient;
        private readonly ILogWriter _logWriter;

        /// <summary>
        /// Both dependencies are mandatory, so a null for either fails at construction rather than
        /// on the first request.
        /// </summary>
        public RestClientService(IRestClient restClient, ILogWriter logWriter)
        {
            _restClient = restClient ?? throw new ArgumentNullException(nameof(restClient));
            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
        }

        public IRestResponse<T> Get<T>(string uriIdentifier, string errorMessage, Dictionary<string, string> parameters = null, string acceptRestRequest = "")
        {
            // A null, empty or whitespace identifier is rejected before the try block, so it
            // surfaces as ArgumentNullException rather than being wrapped in
            // RestClientServiceException.
            if (string.IsNullOrWhiteSpace(uriIdentifier))
            {
                throw new ArgumentNullException(nameof(uriIdentifier));
            }

            try
            {
                var request = new RestRequest(BuildUri(uriIdentifier, parameters), Method.GET) { Content = null };

                // The default empty Accept value leaves the request's own Accept setting
                // untouched.
                if (!string.IsNullOrEmpty(acceptRestRequest))
                {
                    request.Accept = acceptRestRequest;
                }

                var response = _restClient.Execute<T>(request);

                if (response == null)
                {
                    throw new Exception("No response received");
                }

                // ErrorException is kept as the inner exception here, but the catch below passes
                // on only the message.
                if (!response.Success)
                {
                    throw new Exception("Error executing rest request", response.ErrorException);
                }

                if (response.Data == null)
                {
                    throw new Exception("No response data received");
                }

                return response;
            }
            catch (Exception exception)
            {
                {
                    // The caught exception's full text, with stack and inner exception, goes only
                    // to the log; callers see just errorMessage.
                    _logWriter.Write(exception.ToString(), LogLevel.Error);
                    throw new RestClientServiceException(errorMessage);
                }
            }
        }

        public async Task<IRestResponse<T>> GetAsync<T>(string uriIdentifier, string errorMessage, Dictionary<string, string> parameters = null, string acceptRestRequest = "")
        {
            if (string.IsNullOrWhiteSpace(uriIdentifier))
            {
                throw new ArgumentNullException(nameof(uriIdentifier));
            }

            try
            {
                var request = new RestRequest(BuildUri(uriIdentifier, parameters), Method.GET) { Content = null };

                if (!string.IsNullOrEmpty(acceptRestRequest))
                {
                    request.Accept = acceptRestRequest;
                }

                // ConfigureAwait(false) lets the checks after the await run without returning to
                // the captured synchronization context.
                var response = await _restClient.ExecuteAsync<T>(request).ConfigureAwait(false);

                if (response == null)
                {
                    throw new Exception("No response received");
                }

                if (!response.Success)
                {
                    throw new Exception("Error executing rest request", response.ErrorException);
                }

                if (response.Data == null)
                {
                    throw new Exception("No response data received");
                }

                return response;
            }
            catch (Exception exception)
            {
                {
                    _logWriter.Write(exception.ToString(), LogLevel.Error);
                    throw new RestClientServiceException(errorMessage);
                }
            }
        }

        /// <summary>
        /// With null parameters the identifier is returned unchanged; otherwise each key and value
        /// is URL-encoded and joined with '&amp;', so {storeNumber: "12 A"} gives
        /// "GetParametersByProgramNameAndStoreNumber?storeNumber=12+A". An empty dictionary still
        /// adds a trailing '?'.
        /// </summary>
        private static string BuildUri(string uriIdentifier, Dictionary<string, string> parameters)
        {
            if (parameters == null)
            {
                return uriIdentifier;
            }

            var queryStringValues = parameters.Keys.Select(key => $"{HttpUtility.UrlEncode(key)}={HttpUtility.UrlEncode(parameters[key])}").ToArray();
            return $"{uriIdentifier}?{string.Join("&", queryStringValues)}";
        }
    }
}
