using Velrenia.Rest;

using System.Collections.Generic;

namespace Rest.Interface
{
    /// <summary>
    /// RestRequest interface
    /// </summary>
    public interface IRestRequest
    {
        /// <summary>
        /// URI to send request to.
        /// </summary>
        string RequestUriString { get; set; }

        /// <summary>
        /// Content-Type of the data that the endpoint will accept.
        /// </summary>
        string ContentType { get; set; }

        /// <summary>
        /// Content-Type of the data endpoint will answer with.
        /// </summary>
        string Accept { get; set; }

        /// <summary>
        /// HTTP Method type.
        /// </summary>
        Method Method { get; set; }

        /// <summary>
        /// Payload object.
        /// </summary>
        object Content { get; set; }

        /// <summary>
        /// Headers to append to the RestRequest.
        /// </summary>
        Dictionary<string, string> Headers { get; set; }
    }
}
