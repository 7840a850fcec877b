namespace Velrenia.Rest
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using global::Rest.Interface;

    /// <summary>
    /// Rest response
    /// </summary>
    public class RestResponse : IRestResponse
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RestResponse"/> class.
        /// The constructor.
        /// </summary>
        public RestResponse()
        {
            this.Headers = new Dictionary<string, string>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Request specification.
        /// </summary>
        public IRestRequest Request { get; set; }

        /// <summary>
        /// Gets or sets the status code of the rest response.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the status description of the rest response.
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Gets or sets the header of the rest response.
        /// </summary>
        public Dictionary<string, string> Headers { get; set; }

        /// <summary>
        /// Gets or sets the content type of the rest response.
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Gets or sets the content of the rest response.
        /// </summary>
        public string RawContent { get; set; }

        /// <summary>
        /// Gets or sets the error exception of the rest response.
        /// </summary>
        public Exception ErrorException { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the rest response is success.
        /// </summary>
        public bool Success { get; set; }

        #endregion
    }

    /// <summary>
    /// Rest response contains a typed Data member 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RestResponse<T> : RestResponse, IRestResponse<T>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the Data of the rest response.
        /// </summary>
        public T Data { get; set; }


        #endregion
    }
}
