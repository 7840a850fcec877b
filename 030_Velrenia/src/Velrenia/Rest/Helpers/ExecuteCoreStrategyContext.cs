/*
 * Per-request bag handed to every strategy and helper. It holds the request itself, the timeout
 * copied into WebRequest.Timeout, serializers keyed by content type, optional cookies, extenders
 * and authentication settings, and a logger together with its ShouldLog switch.
 */
using System.Collections.Generic;
using System.Net;
using Velrenia.Logging;
using Velrenia.Rest.Rest.Factory;
using Velrenia.Serialization;
using Rest.Interface;
using Rest.StrategyPattern;

namespace Velrenia.Rest.Helpers
{
    internal class ExecuteCoreStrategyContext
    {
        public int RequestTimeout { get; set; }
        public bool ShouldLog { get; set; }
        public ILogWriter Logger { get; set; }
        public Dictionary<string, ISerializer> Serializers { get; set; }
        public IRestRequest RestRequest { get; set; }
        public List<IStrategy<HttpWebRequest, HttpWebRequest>> HttpWebRequestExtenders { get; set; }
        public CookieContainer CookieContainer { get; set; }
        public AuthenticationSettings AuthenticationSettings { get; set; }
    }
}
