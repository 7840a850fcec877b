using System;
using System.Collections.Generic;
using System.Net;

namespace Rest.Interface
{
    /// <summary>
    /// RestResponse interface
    /// </summary>
    public interface IRestResponse
    {
        /// <summary>
        /// Request used to request this response.
        /// </summary>
        IRestRequest Request { get; set; }

        /// <summary>
        /// Current HTTP response status code.
        /// </summary>
        HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Description of HTTP status returned.
        /// </summary>
        string StatusDescription { get; set; }

        /// <summary>
        /// The Content-Type from response HttpHeader.
        /// </summary>
        string ContentType { get; set; }

        /// <summary>
        /// Raw content as string.
        /// </summary>
        string RawContent { get; set; }

        /// <summary>
        /// Associated exception.
        /// </summary>
        Exception ErrorException { get; set; }

        /// <summary>
        /// Success indicator.
        /// </summary>
        bool Success { get; set; }

        /// <summary>
        /// Response Headers.
        /// </summary>
        Dictionary<string, string> Headers { get; set; }
    }

    /// <summary>
    /// Generic interface - contains strong typed data to serialize response to.
    /// </summary>
    /// <typeparam name="T">Class type to be used when response is serialized.</typeparam>
    public interface IRestResponse<T> : IRestResponse
    {
        /// <summary>
        /// Response data serialized to an instance of class of type T.
        /// </summary>
        T Data { get; set; }
    }
}
