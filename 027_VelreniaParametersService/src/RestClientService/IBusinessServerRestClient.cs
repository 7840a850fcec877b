/*
 * Declares an internal client that exposes a parameters plugin URI and fetches program-and-store
 * parameters as string key-value pairs, either synchronously or as a task, from the given
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.Rest;

namespace Velrenia.ParametersService.RestClientService
{
    internal interface IBusinessServerRestClient
    {
        Uri ParametersPluginUri { get; }
        IDictionary<string, string> GetProgramStoreParameters(IParametersServiceSettings parametersServiceSettings);
        Task<IDictionary<string, string>> GetProgramStoreParametersAsync(IParametersServiceSettings parametersServiceSettings);
    }
}
