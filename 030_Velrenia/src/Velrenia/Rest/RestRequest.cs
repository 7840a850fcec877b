namespace Velrenia.Rest
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using global::Rest.Interface;

    using Velrenia.Serialization;

    /// <summary>
    /// Rest request
    /// </summary>
    public class RestRequest : IRestRequest
    {
        #region Fields

        private Dictionary<string, object> parameters;

        private bool acceptCompression;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Request header of rest request.
        /// </summary>
        public Dictionary<string, string> Headers { get; set; }

        /// <summary>
        /// Gets or sets the url of the rest request.
        /// </summary>
        public string RequestUriString { get; set; }

        /// <summary>
        /// Gets or sets the content type of the rest request.
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Gets or sets the accept of the rest request.
        /// </summary>
        public string Accept { get; set; }

        /// <summary>
        /// Gets or sets the method of the rest request.
        /// </summary>
        public Method Method { get; set; }

        /// <summary>
        /// Gets or sets the data of the rest request.
        /// </summary>
        public object Content { get; set; }
        public string CertificateFileName { get; set; }
        public bool AcceptCompression {
            get
            {
                return this.acceptCompression;
            }

            set
            {
                this.acceptCompression = value;
                if (this.acceptCompression)
                {
                    this.Headers["Accept-Encoding"] = "deflate, gzip";
                }
                else
                {
                    this.Headers.Remove("Accept-Encoding");
                }
            }
        }
        
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="requestUriString">The url of the rest request.</param>
        public RestRequest(string requestUriString)
            : this(requestUriString, Method.GET)
        {
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="requestUriString">The Url of the rest request including all query parameters.</param>
        /// <param name="method">The method of the rest request.</param>
        public RestRequest(string requestUriString, Method method)
            : this(requestUriString, method, "application/json")
        {
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="requestUriString">The Url of the rest request including all query parameters.</param>
        /// <param name="method">The method of the rest request.</param>
        /// <param name="contentType">The content type of the rest request.</param>
        public RestRequest(string requestUriString, Method method, string contentType)
            : this(requestUriString, method, contentType, contentType)
        {
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="requestUriString">The Url of the rest request including all query parameters.</param>
        /// <param name="method">The method of the rest request.</param>
        /// <param name="contentType">The content type of the rest request.</param>
        /// <param name="accept">The accept of the rest request.</param>
        public RestRequest(string requestUriString, Method method, string contentType, string accept)
            : this(requestUriString, method, contentType, accept, null)
        {

        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="requestUriString">The Url of the rest request including all query parameters.</param>
        /// <param name="method">The method of the rest request.</param>
        /// <param name="contentType">The content type of the rest request.</param>
        /// <param name="accept">The accept of the rest request.</param>
        /// <param name="content">The data of the rest request.</param>
        public RestRequest(string requestUriString, Method method, string contentType, string accept, object content)
            : this(requestUriString, method, contentType, accept, content, string.Empty)
        {
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="requestUriString">The Url of the rest request including all query parameters.</param>
        /// <param name="method">The method of the rest request.</param>
        /// <param name="contentType">The content type of the rest request.</param>
        /// <param name="accept">The accept of the rest request.</param>
        /// <param name="content">The data of the rest request.</param>
        /// <param name="certificateFileName">The certificate filename of the rest request.</param>
        public RestRequest(string requestUriString, Method method, string contentType, string accept, object content, string certificateFileName)
        {
            this.RequestUriString = requestUriString;
            this.Method = method;
            this.ContentType = contentType;
            this.Accept = accept;
            this.Content = content;
            this.CertificateFileName = certificateFileName;
            
            this.parameters = new Dictionary<string, object>();
            this.Headers = new Dictionary<string, string>();
        }

        #endregion

        /// <summary>
        /// Add paramter to the rest request.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public void AddParameter(string name, object value)
        {
            this.parameters.Add(name, value);

            string urlStartMarker = this.RequestUriString != null && this.RequestUriString.Contains("?") ? "&" : "?";

            this.RequestUriString = string.Format("{0}{1}{2}={3}", this.RequestUriString, urlStartMarker, name, Uri.EscapeDataString(Convert.ToString(value)));
        }
    }
}
