/*
 * Chooses how a request is sent in secure mode by looking at its URL. A URL without a query string
 * goes through the shared single-part strategy, and one with a query string goes through the
 * shared multipart strategy, in both synchronous and asynchronous form. All four strategies are
 * created once over the shared WebRequestFactory.
 */
using System;
using System.Net;
using System.Threading.Tasks;

using global::Rest.StrategyPattern;
using Velrenia.Rest.Helpers;

namespace Velrenia.Rest.Factory
{
    internal class SecuredExecuteCoreStrategyFactory : IStrategyFactory<string, ExecuteCoreStrategyContext, HttpWebResponse, Task<HttpWebResponse>>
    {
        private static readonly IStrategy<ExecuteCoreStrategyContext, HttpWebResponse> _singlepartStrategy = new ExecuteCoreSinglepartStrategy(WebRequestFactory.Instance);
        private static readonly IAsyncStrategy<ExecuteCoreStrategyContext, Task<HttpWebResponse>> _singlepartAsyncStrategy =
            new ExecuteCoreSinglepartAsyncStrategy(WebRequestFactory.Instance);
        private static readonly IStrategy<ExecuteCoreStrategyContext, HttpWebResponse> _multipartStrategy = new ExecuteCoreMultipartStrategy(WebRequestFactory.Instance);
        private static readonly IAsyncStrategy<ExecuteCoreStrategyContext, Task<HttpWebResponse>> _multipartAsyncStrategy =
            new ExecuteCoreMultipartAsyncStrategy(WebRequestFactory.Instance);

        private static SecuredExecuteCoreStrategyFactory _me;
        public static IStrategyFactory<string, ExecuteCoreStrategyContext, HttpWebResponse, Task<HttpWebResponse>> Instance => _me ?? (_me = new SecuredExecuteCoreStrategyFactory());

        public IStrategy<ExecuteCoreStrategyContext, HttpWebResponse> GetStrategy(string conditionParameter)
        {
            var url = new Uri(conditionParameter);

            return string.IsNullOrEmpty(url.Query) ? _singlepartStrategy : _multipartStrategy;
        }

        public IAsyncStrategy<ExecuteCoreStrategyContext, Task<HttpWebResponse>> GetStrategyAsync(string conditionParameter)
        {
            var url = new Uri(conditionParameter);

            return string.IsNullOrEmpty(url.Query) ? _singlepartAsyncStrategy : _multipartAsyncStrategy;
        }
    }
}
