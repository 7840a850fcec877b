/*
 * Gives derived clients Get, Post and Delete helpers that all funnel into three private executors:
 * typed synchronous, typed asynchronous, and untyped synchronous. Each executor rejects a blank
 * uri and appends the parameters as a URL-encoded query string via BuildUri. It then creates a new
 * IRestClient from the injected IRestClientService, passing the same settings and optional
 * CookieContainer every time, sends one request, and disposes the client. Any failure inside the
 * executor is logged and rethrown as a MyScanServiceException carrying only the caller's
 * errorMessage. This covers client creation, an unsuccessful response and, for typed calls,
 * missing Data, so callers handle a single exception type.
 */
using Velrenia.Logging;
using Velrenia.MyScan.Core.Exceptions;
using Velrenia.Rest;
using Velrenia.Rest.Factory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using Rest.Interface;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer
{
    public abstract class RestClientBase
    {
        private readonly IRestClientService _restClientService;
        /// <summary>
        /// Protected so that derived clients can write to the same log.
        /// </summary>
        protected readonly ILogWriter _logWriter;
        private readonly Velrenia.MyScan.Core.Settings.BaseSettings _settings;
        /// <summary>
        /// May be null when the derived class passes none; it is handed unchanged to every client
        /// creation.
        /// </summary>
        private readonly CookieContainer _cookieContainer;

        protected RestClientBase(IRestClientService restClientService, ILogWriter logWriter,
                                 Velrenia.MyScan.Core.Settings.BaseSettings settings, CookieContainer cookieContainer = null)
        {
            _restClientService = restClientService ?? throw new ArgumentNullException(nameof(restClientService));
            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            _cookieContainer = cookieContainer;
        }

        /// <summary>
        /// Execute a post REST operation
        /// </summary>
        /// <typeparam name="T">The return data type requested</typeparam>
        internal IRestResponse<T> Post<T>(string uriIdentifier, string errorMessage,
                                          Dictionary<string, string> parameters = null, object content = null)
        {
            // Sends content as the body; parameters still go into the query string, not the body.
            return ExecuteRequest<T>(uriIdentifier, Method.POST, errorMessage, parameters, content);
        }

        /// <summary>
        /// Execute an async post REST operation
        /// </summary>
        /// <typeparam name="T">The return data type requested</typeparam>
        internal Task<IRestResponse<T>> PostAsync<T>(string uriIdentifier, string errorMessage,
                                                     Dictionary<string, string> parameters = null, object content = null)
        {
            return ExecuteRequestAsync<T>(uriIdentifier, Method.POST, errorMessage, parameters, content);
        }

        /// <summary>
        /// All arguments must be given explicitly; this overload also sets the Accept header from
        /// acceptRestRequest.
        /// </summary>
        internal Task<IRestResponse<T>> PostAsync<T>(string uriIdentifier, string errorMessage, Dictionary<string, string> parameters, object content, string acceptRestRequest)
        {
            return ExecuteRequestAsync<T>(uriIdentifier, Method.POST, errorMessage, parameters: parameters, content: content, acceptRestRequest: acceptRestRequest);
        }

        /// <summary>
        /// Execute a Get REST operation
        /// </summary>
        /// <typeparam name="T">The return data type requested</typeparam>
        /// <param name="uriIdentifier">Uri identifier e.g. shoppingLists</param>
        /// <param name="parameters">Parameters e.g. ticketId</param>
        internal IRestResponse<T> Get<T>(string uriIdentifier, string errorMessage,
                                         Dictionary<string, string> parameters = null, string acceptRestRequest = "")
        {
            // When acceptRestRequest is null or empty, no Accept value is set on the request.
            return ExecuteRequest<T>(uriIdentifier, Method.GET, errorMessage, parameters: parameters, acceptRestRequest: acceptRestRequest);
        }

        /// <summary>
        /// Execute an async Get REST operation
        /// </summary>
        /// <typeparam name="T">The return data type requested</typeparam>
        /// <param name="uriIdentifier">Uri identifier e.g. shoppingLists</param>
        /// <param name="parameters">Parameters e.g. ticketId</param>
        internal Task<IRestResponse<T>> GetAsync<T>(string uriIdentifier, string errorMessage,
                                                    Dictionary<string, string> parameters = null, string acceptRestRequest = "")
        {
            return ExecuteRequestAsync<T>(uriIdentifier, Method.GET, errorMessage, parameters, acceptRestRequest: acceptRestRequest);
        }

        /// <summary>
        /// Execute a Get REST operation without data returned
        /// </summary>
        internal void Get(string uriIdentifier, string errorMessage,
                          Dictionary<string, string> parameters = null)
        {
            // The response body is not read; only a null response or an unsuccessful status counts
            // as failure.
            ExecuteRequest(uriIdentifier, Method.GET, errorMessage, parameters);
        }

        /// <summary>
        /// Execute a Delete REST operation without data returned
        /// </summary>
        /// <param name="uriIdentifier">Uri identifier e.g. shoppingLists</param>
        /// <param name="parameters">Parameters e.g. ticketId</param>
        internal void Delete(string uriIdentifier, string errorMessage,
                             Dictionary<string, string> parameters = null)
        {
            // No content is sent with a delete; any arguments travel in the query string.
            ExecuteRequest(uriIdentifier, Method.DELETE, errorMessage, parameters);
        }

        /// <summary>
        /// Encodes each key and value with HttpUtility.UrlEncode and joins them with '&amp;'.
        /// Example: "shoppingLists" with {ticketId: "a b", lang: "en"} gives
        /// "shoppingLists?ticketId=a+b&amp;lang=en". Pairs follow the dictionary's enumeration
        /// order. An empty, non-null dictionary gives "shoppingLists?".
        /// </summary>
        private static string BuildUri(string uriIdentifier, Dictionary<string, string> parameters)
        {
            if (parameters == null)
            {
                return uriIdentifier;
            }

            string[] encodedUri = parameters.Keys
                .Select(key => $"{HttpUtility.UrlEncode(key)}={HttpUtility.UrlEncode(parameters[key])}")
                .ToArray();

            return $"{uriIdentifier}?{string.Join("&", encodedUri)}";
        }

        private IRestResponse<T> ExecuteRequest<T>(string uri, Method method, string errorMessage,
                                                   Dictionary<string, string> parameters = null, object content = null, string acceptRestRequest = "")
        {
            // This check sits outside the try, so a blank uri surfaces as ArgumentNullException
            // instead of being turned into MyScanServiceException.
            if (string.IsNullOrWhiteSpace(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            try
            {
                // A fresh client per request; the using block disposes it on both the success and
                // the exception paths.
                using (IRestClient restClient = _restClientService.CreateRestClient(_settings, _logWriter, _cookieContainer))
                {
                    string uriWithParams = BuildUri(uri, parameters);
                    RestRequest restRequest = new RestRequest(uriWithParams, method)
                    {
                        Content = content
                    };

                    if (!string.IsNullOrEmpty(acceptRestRequest))
                    {
                        restRequest.Accept = acceptRestRequest;
                    }

                    IRestResponse<T> response = restClient.Execute<T>(restRequest);
                    // The transport's ErrorException becomes the inner exception here, but it only
                    // reaches the log below.
                    if (!response.Success)
                    {
                        throw new Exception("Error executing rest request", response.ErrorException);
                    }

                    // Null Data counts as a failure, so a typed call never returns a response
                    // whose Data is null.
                    if (response.Data == null)
                    {
                        throw new Exception("No response data received");
                    }
                    return response;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged before being replaced, because the thrown
                // MyScanServiceException carries only errorMessage and no inner exception.
                _logWriter.Write(ex.ToString(), LogLevel.Error);
                throw new MyScanServiceException(errorMessage);
            }
        }

        private async Task<IRestResponse<T>> ExecuteRequestAsync<T>(string uri, Method method,
                                                                    string errorMessage, Dictionary<string, string> parameters = null, object content = null, string acceptRestRequest = "")
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            try
            {
                using (IRestClient restClient = _restClientService.CreateRestClient(_settings, _logWriter, _cookieContainer))
                {
                    string uriWithParams = BuildUri(uri, parameters);
                    RestRequest restRequest = new RestRequest(uriWithParams, method)
                    {
                        Content = content
                    };

                    if (!string.IsNullOrEmpty(acceptRestRequest))
                    {
                        restRequest.Accept = acceptRestRequest;
                    }

                    // ConfigureAwait(false) lets the continuation run without returning to the
                    // caller's synchronization context.
                    IRestResponse<T> response = await restClient.ExecuteAsync<T>(restRequest).ConfigureAwait(false);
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
            }
            catch (Exception ex)
            {
                // Logs the whole exception and then its stack trace as a separate error entry,
                // before it is replaced by MyScanServiceException.
                _logWriter.Write(ex.ToString(), LogLevel.Error);
                _logWriter.WriteError(ex.StackTrace);
                throw new MyScanServiceException(errorMessage);
            }
        }

        /// <summary>
        /// Unlike the typed executors, this one has no Accept option and returns nothing; success
        /// means a non-null response whose Success is true.
        /// </summary>
        private void ExecuteRequest(string uri, Method method, string errorMessage,
                                    Dictionary<string, string> parameters = null, object content = null)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            try
            {
                using (IRestClient restClient = _restClientService.CreateRestClient(_settings, _logWriter, _cookieContainer))
                {
                    string uriWithParams = BuildUri(uri, parameters);
                    RestRequest restRequest = new RestRequest(uriWithParams, method)
                    {
                        Content = content
                    };

                    IRestResponse restResponse = restClient.Execute(restRequest);
                    if (restResponse == null)
                    {
                        throw new Exception("No response received");
                    }
                    if (!restResponse.Success)
                    {
                        throw new Exception("Error executing rest request", restResponse.ErrorException);
                    }
                }
            }
            catch (Exception ex)
            {
                _logWriter.Write(ex.ToString(), LogLevel.Error);
                throw new MyScanServiceException(errorMessage);
            }
        }
    }
}
