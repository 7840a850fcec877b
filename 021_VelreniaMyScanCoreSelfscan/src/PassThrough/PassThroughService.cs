/*
 * Forwards GET, POST, PUT and DELETE calls to a configured server and returns its status code and
 * raw body. Each public verb funnels into ExecuteRequest. That method builds the full URI from the
 * base address, the relative address and URL-encoded query parameters, and vets caller headers
 * through SetRequestHeaders. It then runs the request on a freshly created REST client. All the
 * clients one instance creates share a single cookie container. Any failure is logged in full and
 * rethrown as MyScanServiceException.
 */
using Velrenia.Logging;
using Velrenia.MyScan.Core.Exceptions;
using Velrenia.MyScan.Core.PassThrough;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.MyScan.Core.Settings;
using Velrenia.Rest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using global::Rest.Interface;
namespace Velrenia.MyScan.Core.Selfscan.PassThrough
{
    /// <summary>
    /// This pass-through service passes a request to the server uri and returns the result to he client.
    /// </summary>
    public sealed class PassThroughService : IPassThroughService
    {
        /// <summary>
        /// The one container is handed to every client this instance creates, so cookie state
        /// carries over between requests, while each client itself lives for one request only.
        /// </summary>
        private readonly CookieContainer _cookieContainer = new();
        private readonly IRestClientService _restClientService;
        private readonly ILogWriter _logWriter;
        private readonly string _passThroughServiceAddress;
        private readonly BaseSettings _settings;
        public PassThroughService(string passThroughServiceServerUri, ILogWriter logWriter, IRestClientService restClientService, BaseSettings settings)
        {
            // Whitespace-only input is rejected like null, with ArgumentNullException.
            _passThroughServiceAddress = !string.IsNullOrWhiteSpace(passThroughServiceServerUri) ? passThroughServiceServerUri : throw new ArgumentNullException(nameof(passThroughServiceServerUri));
            // The trailing slash is needed because relative addresses are joined by plain
            // concatenation: a base of "api" and an address of "orders" give "api/orders" rather
            // than "apiorders".
            if (!passThroughServiceServerUri.EndsWith("/"))
            {
                _passThroughServiceAddress += "/";
            }

            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
            _restClientService = restClientService ?? throw new ArgumentNullException(nameof(restClientService));
            // Unlike the other dependencies, settings are not null-checked here; they are only
            // passed on to CreateRestClient.
            _settings = settings;
        }

        public PassThroughResponse Get(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null)
        {
            return ExecuteRequest(address, Method.GET, parameters, headers: headers);
        }

        public PassThroughResponse Post(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null)
        {
            return ExecuteRequest(address, Method.POST, parameters, content, headers);
        }

        public PassThroughResponse Put(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null)
        {
            return ExecuteRequest(address, Method.PUT, parameters, content, headers);
        }

        public PassThroughResponse Delete(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null)
        {
            return ExecuteRequest(address, Method.DELETE, parameters, headers: headers);
        }

        private PassThroughResponse ExecuteRequest(string address, Method method, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null)
        {
            try
            {
                // The client is disposed at the end of this method, so each request gets its own
                // client.
                using var restClient = _restClientService.CreateRestClient(_settings, _logWriter, _cookieContainer);
                var uri = BuildUri(_passThroughServiceAddress + address, parameters);
                var request = new RestRequest(uri, method) { Content = content };
                // Always include this header to help the Azure API Management determine that it is a back-end passthrough - API call, since APIs share the same endpoint.
                request.Headers.Add("x-routing-request", "");

                // A null header dictionary is allowed and means no caller headers are added.
                if (headers is not null)
                {
                    foreach (var passedHeader in headers)
                    {
                        SetRequestHeaders(request, passedHeader);
                    }
                }
                var response = restClient.Execute(request);

                // A missing response and an unsuccessful one both end in the catch below, so
                // callers see the same exception type for either case.
                if (response is null)
                {
                    throw new Exception("No response received");
                }

                if (!response.Success)
                {
                    throw new Exception("Error executing rest request", response.ErrorException);
                }

                return new PassThroughResponse(response.StatusCode, response.RawContent);
            }
            catch (Exception ex)
            {
                // The full exception, including any inner error from the REST call, goes to the
                // log. The exception thrown to callers carries only the message text.
                _logWriter.Write(ex.ToString(), LogLevel.Error);
                throw new MyScanServiceException(ex.Message);
            }
        }

        private static void SetRequestHeaders(RestRequest request, KeyValuePair<string, string> header)
        {
            // Lower-casing the key makes the matching case-insensitive, so "Host" and "HOST" are
            // both refused.
            switch (header.Key.ToLower())
            {
                case "connection":
                case "content-length":
                case "expect":
                case "date":
                case "host":
                case "if-modified-since":
                case "range":
                case "referer":
                case "transfer-encoding":
                case "user-agent":
                    // This ArgumentException is thrown inside ExecuteRequest's try block, so the
                    // caller receives it as a MyScanServiceException.
                    throw new ArgumentException($"Header {header.Key} is not allowed!");
                // Accept and Content-Type go to their dedicated request properties instead of the
                // general header collection.
                case "accept":
                    request.Accept = header.Value;
                    break;
                case "content-type":
                    request.ContentType = header.Value;
                    break;
                default:
                    // Assigning by indexer sets the value for that key instead of adding a second
                    // entry.
                    request.Headers[header.Key] = header.Value;
                    break;
            }
        }

        private static string BuildUri(string uriIdentifier, IDictionary<string, string> parameters)
        {
            // With null parameters the URI has no query string. An empty dictionary still appends
            // "?", giving for example "api/orders?".
            if (parameters is null)
            {
                return uriIdentifier;
            }

            // Keys and values are each encoded: {"q": "a b"} becomes "q=a+b", because
            // HttpUtility.UrlEncode turns a space into "+".
            var parameterStrings = parameters.Keys.Select(key => $"{HttpUtility.UrlEncode(key)}={HttpUtility.UrlEncode(parameters[key])}").ToArray();
            return uriIdentifier + "?" + String.Join("&", parameterStrings);
        }
    }
}
