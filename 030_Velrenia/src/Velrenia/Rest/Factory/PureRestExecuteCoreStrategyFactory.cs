/*
 * Supplies the execution strategies for plain REST mode: one shared synchronous and one shared
 * asynchronous single-part strategy, both built once over the shared WebRequestFactory instance.
 * The condition parameter is ignored, so every URL gets the same pair.
 */
using System.Net;
using System.Threading.Tasks;

using global::Rest.StrategyPattern;
using Velrenia.Rest.Helpers;

namespace Velrenia.Rest.Factory
{
    internal class PureRestExecuteCoreStrategyFactory : IStrategyFactory<string, ExecuteCoreStrategyContext, HttpWebResponse, Task<HttpWebResponse>>
    {
        private static readonly IStrategy<ExecuteCoreStrategyContext, HttpWebResponse> SinglepartStrategy = new ExecuteCoreSinglepartStrategy(WebRequestFactory.Instance);
        private static readonly IAsyncStrategy<ExecuteCoreStrategyContext, Task<HttpWebResponse>> SinglepartAsyncStrategy = new ExecuteCoreSinglepartAsyncStrategy(WebRequestFactory.Instance);

        private static PureRestExecuteCoreStrategyFactory _me;
        public static IStrategyFactory<string, ExecuteCoreStrategyContext, HttpWebResponse, Task<HttpWebResponse>> Instance => _me ?? (_me = new PureRestExecuteCoreStrategyFactory());

        /// <summary>
        /// Returns the same shared single-part instance for any argument, including null; that one
        /// instance serves every client and request.
        /// </summary>
        public IStrategy<ExecuteCoreStrategyContext, HttpWebResponse> GetStrategy(string conditionParameter)
        {
            return SinglepartStrategy;
        }

        public IAsyncStrategy<ExecuteCoreStrategyContext, Task<HttpWebResponse>> GetStrategyAsync(string conditionParameter)
        {
            return SinglepartAsyncStrategy;
        }
    }
}
