using Velrenia.Logging;
using Velrenia.Rest;
using Velrenia.ParametersService.RestClientService;

namespace Velrenia.ParametersService
{
    /// <summary>
    /// Provides API for creating objects with <see cref="IParametersService"/> interface.
    /// </summary>
    public static class ParametersServiceFactory
    {
        /// <summary>
        /// Creates the instance of <see cref="IParametersService"/> interface.
        /// </summary>
        /// <param name="serverUri">Uri for the client side service.</param>
        /// <param name="restClient"><see cref="IRestClient"/> that will be used for making web service calls by higher level IParametersService Implementation.</param>
        /// <param name="logWriter">The Log Writer.</param>
        /// <param name="isCachingRequired">Indicates whether parameters should be cached or not.</param>
        /// <returns>Object with <see cref="IParametersService"/> interface.</returns>
        public static IParametersService Create(
            string serverUri,
            IRestClient restClient,
            ILogWriter logWriter,
            bool isCachingRequired)
        {
            var businessServerRestClient = new BusinessServerRestClient(
                serverUri,
                restClient,
                logWriter);

            return isCachingRequired
                ? (IParametersService)new CachedParametersService(logWriter, businessServerRestClient)
                : new ParametersService(logWriter, businessServerRestClient);
        }
    }
}
