/*
 * Asynchronous form of the multipart strategy. It builds the request and writes its whole body
 * through the inherited synchronous GetWebRequest, then awaits only the response and logs cookies.
 * The response is returned undisposed, so the caller owns it.
 */
using System;
using System.Net;
using System.Threading.Tasks;

using Velrenia.Rest.Factory;
using Rest.Interface;
using Rest.StrategyPattern;

namespace Velrenia.Rest.Helpers
{
    internal class ExecuteCoreMultipartAsyncStrategy : ExecuteCoreMultipartStrategy, IAsyncStrategy<ExecuteCoreStrategyContext, Task<HttpWebResponse>>
    {
        public ExecuteCoreMultipartAsyncStrategy(IWebRequestFactory webRequestFactory) : base(webRequestFactory)
        {
        }

        public Task<HttpWebResponse> RunAsync(ExecuteCoreStrategyContext workParameter)
        {
            return ExecuteCoreMultipartAsync(workParameter.RestRequest, workParameter);
        }

        private async Task<HttpWebResponse> ExecuteCoreMultipartAsync(IRestRequest request,
            ExecuteCoreStrategyContext context)
        {
            var requestUri = new Uri(request.RequestUriString);
            var webRequest = GetWebRequest(request, context, requestUri);
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context. The cast assumes the response is an HTTP response.
            var response = (HttpWebResponse) await webRequest.GetResponseAsync().ConfigureAwait(false);

            LogCookies(context, requestUri, Constants.AfterGettingResponse);

            return response;
        }
    }
}
