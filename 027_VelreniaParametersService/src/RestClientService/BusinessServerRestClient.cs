/*
 * Sends the parameter request to the "GetParametersByProgramNameAndStoreNumber" endpoint under the
 * configured base URI, passing programName and storeNumber as arguments. It returns the string map
 * taken from the response's Data. The runtime settings type picks the strategy. Polling settings
 * retry failed calls at a fixed interval until a time budget is used up, then throw
 * RestClientServiceException. Plain settings make one call and let its failure propagate. Any
 * other settings type returns an empty dictionary without a request. The async methods mirror the
 * sync ones, waiting with Task.Delay instead of a blocking Thread.Sleep.
 */
using Velrenia.Logging;
using Velrenia.Rest;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velrenia.ParametersService.RestClientService
{
    /// <summary>
    /// Represents an object that specifies client side REST methods for business server.
    /// </summary>
    internal class BusinessServerRestClient : IBusinessServerRestClient
    {
        private readonly IRestClientService _restClientService;
        private readonly ILogWriter _logWriter;

        /// <summary>
        /// Gets the parameters plugin URI.
        /// </summary>
        public Uri ParametersPluginUri { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessServerRestClient"/> class.
        /// </summary>
        /// <param name="serverUri">The uri.</param>
        /// <param name="restClient">The rest client.</param>
        /// <param name="logWriter">The log writer.</param>
        public BusinessServerRestClient(string serverUri, IRestClient restClient, ILogWriter logWriter)
        {
            // Null and empty both raise ArgumentNullException; a non-empty string that is not an
            // absolute URI makes the Uri constructor throw.
            if (string.IsNullOrEmpty(serverUri))
            {
                throw new ArgumentNullException(nameof(serverUri));
            }

            ParametersPluginUri = new Uri(serverUri);
            // This instance creates the REST service wrapper and keeps it for all of its requests.
            _restClientService = new RestClientService(restClient, logWriter);
            _logWriter = logWriter;
        }

        /// <inheritdoc/>
        public IDictionary<string, string> GetProgramStoreParameters(IParametersServiceSettings parametersServiceSettings)
        {
            // The base URI's AbsoluteUri gets the endpoint name appended; program and store travel
            // as arguments, not in this string.
            var getProgramStoreParametersUri = ParametersPluginUri.AbsoluteUri + "/GetParametersByProgramNameAndStoreNumber";
            var getProgramStoreParametersArguments = new Dictionary<string, string>
            {
                { "programName", parametersServiceSettings.ProgramName},
                { "storeNumber", parametersServiceSettings.StoreId}
            };

            IDictionary<string, string> programStoreParameters = new Dictionary<string, string>();

            // The polling settings class is sealed and implements only the interface, so it never
            // also matches the second check.
            if (parametersServiceSettings is ParametersServicePollingSettings)
            {
                var settings = parametersServiceSettings as ParametersServicePollingSettings;

                programStoreParameters = GetProgramStoreParameters(
                    settings.PollingIntervalInSeconds,
                    settings.PollingDurationInHours,
                    getProgramStoreParametersUri,
                    getProgramStoreParametersArguments);

                return programStoreParameters;
            }

            if (parametersServiceSettings is ParametersServiceSettings)
            {
                programStoreParameters = GetProgramStoreParameters(
                    getProgramStoreParametersUri,
                    getProgramStoreParametersArguments);

                return programStoreParameters;
            }

            // Reached only for settings of another type: no request is made and the result is
            // empty.
            return programStoreParameters;
        }

        /// <inheritdoc/>
        public async Task<IDictionary<string, string>> GetProgramStoreParametersAsync(IParametersServiceSettings parametersServiceSettings)
        {
            var getProgramStoreParametersUri = ParametersPluginUri.AbsoluteUri + "/GetParametersByProgramNameAndStoreNumber";
            var getProgramStoreParametersArguments = new Dictionary<string, string>
            {
                { "programName", parametersServiceSettings.ProgramName},
                { "storeNumber", parametersServiceSettings.StoreId}
            };

            IDictionary<string, string> programStoreParameters = new Dictionary<string, string>();

            if (parametersServiceSettings is ParametersServicePollingSettings)
            {
                var settings = parametersServiceSettings as ParametersServicePollingSettings;

                programStoreParameters = await GetProgramStoreParametersAsync(
                        settings.PollingIntervalInSeconds,
                        settings.PollingDurationInHours,
                        getProgramStoreParametersUri,
                        getProgramStoreParametersArguments)
                    .ConfigureAwait(false);

                return programStoreParameters;
            }

            if (parametersServiceSettings is ParametersServiceSettings)
            {
                programStoreParameters = await GetProgramStoreParametersAsync(
                        getProgramStoreParametersUri,
                        getProgramStoreParametersArguments)
                    .ConfigureAwait(false);

                return programStoreParameters;
            }

            return programStoreParameters;
        }

        /*
         *  GetProgramStoreParameters group
         */

        private IDictionary<string, string> GetProgramStoreParameters(
            string getProgramStoreParametersUri,
            Dictionary<string, string> getProgramStoreParametersArguments)
        {
            // A single attempt: any exception from Get goes back to the caller. A response whose
            // Data is null is returned as null.
            return _restClientService.Get<Dictionary<string, string>>(
                    getProgramStoreParametersUri,
                    "Could not get the initialization parameters!",
                    getProgramStoreParametersArguments,
                    string.Empty)
                .Data;
        }

        private async Task<IDictionary<string, string>> GetProgramStoreParametersAsync(
            string getProgramStoreParametersUri,
            Dictionary<string, string> getProgramStoreParametersArguments)
        {
            var response = await _restClientService.GetAsync<Dictionary<string, string>>(
                    getProgramStoreParametersUri,
                    "Could not get the initialization parameters!",
                    getProgramStoreParametersArguments,
                    string.Empty)
                .ConfigureAwait(false);

            return response.Data;
        }


        private IDictionary<string, string> GetProgramStoreParameters(
            int pollingIntervalInSeconds,
            double pollingDurationInHours,
            string getProgramStoreParametersUri,
            Dictionary<string, string> getProgramStoreParametersArguments)
        {
            // With the defaults, 20 seconds is 20,000 ms and 1 hour is 3,600,000 ms. Each failure
            // sleeps and takes one interval off the budget, so there are at most 180 attempts
            // before the budget reaches zero.
            int pollingIntervalInMilliseconds = (int) TimeSpan.FromSeconds(pollingIntervalInSeconds).TotalMilliseconds;
            double pollingDurationInMilliseconds = TimeSpan.FromHours(pollingDurationInHours).TotalMilliseconds;

            IDictionary<string, string> result = null;

            // A budget of zero or less makes no request at all, so result stays null and the
            // exception below is thrown.
            while (pollingDurationInMilliseconds > 0)
            {
                try
                {
                    // A successful call skips the catch and reaches the break, ending the loop
                    // with this result.
                    result = _restClientService.Get<Dictionary<string, string>>(
                            getProgramStoreParametersUri,
                            "Could not get the initialization parameters!",
                            getProgramStoreParametersArguments,
                            string.Empty)
                        .Data;
                }
                catch
                {
                    _logWriter.Write(
                        string.Format("Call to Business Server failed. Retrying again in {0} seconds.", pollingIntervalInSeconds),
                        LogLevel.Error);

                    // Blocks the calling thread for the full interval between attempts.
                    System.Threading.Thread.Sleep(pollingIntervalInMilliseconds);
                    pollingDurationInMilliseconds -= pollingIntervalInMilliseconds;
                    continue;
                }

                break;
            }

            // Null here means either the budget ran out or a successful call returned null Data;
            // both end in this exception.
            if (result == null)
            {
                throw new RestClientServiceException("Business Server polling finished unsuccessfully.");
            }

            return result;
        }

        private async Task<IDictionary<string, string>> GetProgramStoreParametersAsync(
                int pollingIntervalInSeconds,
                double pollingDurationInHours,
                string getProgramStoreParametersUri,
                Dictionary<string, string> getProgramStoreParametersArguments)
        {
            // Same conversions as the synchronous version, e.g. 20 s gives 20,000 ms.
            var pollingIntervalInMilliseconds = (int)TimeSpan.FromSeconds(pollingIntervalInSeconds).TotalMilliseconds;
            var pollingDurationInMilliseconds = TimeSpan.FromHours(pollingDurationInHours).TotalMilliseconds;

            IDictionary<string, string> result = null;

            while (pollingDurationInMilliseconds > 0)
            {
                try
                {
                    IDictionary<string, string> response =
                        (await _restClientService
                            .GetAsync<Dictionary<string, string>>(
                                getProgramStoreParametersUri,
                                "Could not get the initialization parameters!",
                                getProgramStoreParametersArguments,
                                string.Empty)
                            .ConfigureAwait(false))
                        .Data;
                    // Assigned only after the await finishes without throwing, so a failed attempt
                    // never overwrites an earlier value.
                    result = response;
                }
                catch
                {
                    _logWriter.Write(
                        string.Format("Call to Business Server failed. Retrying again in {0} seconds.", pollingIntervalInSeconds),
                        LogLevel.Error);

                    // Waits without blocking a thread, then takes the interval off the remaining
                    // budget.
                    await Task.Delay(pollingIntervalInMilliseconds).ConfigureAwait(false);
                    pollingDurationInMilliseconds -= pollingIntervalInMilliseconds;
                    continue;
                }

                break;
            }

            if (result == null)
            {
                // Like the synchronous path, this throws when polling ends or when a successful
                // response carried null Data.
                throw new RestClientServiceException("Business Server polling finished unsuccessfully.");
            }

            return result;

        }
    }
}
