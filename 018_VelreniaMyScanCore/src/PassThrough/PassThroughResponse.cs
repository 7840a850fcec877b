using System.Net;

namespace Velrenia.MyScan.Core.PassThrough
{
    /// <summary>
    /// The response of a request passed through to a web service.
    /// </summary>
    public sealed class PassThroughResponse
    {
        public PassThroughResponse(HttpStatusCode statusCode, string content)
        {
            StatusCode = statusCode;
            Content = content;
        }

        public HttpStatusCode StatusCode { get; }

        public string Content { get; }
    }
}
