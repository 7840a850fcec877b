using System.Collections.Generic;
using System.Threading.Tasks;
using Rest.Interface;

namespace Velrenia.ParametersService.RestClientService
{
    public interface IRestClientService
    {
        /// <summary>
        /// Sends a Get request
        /// </summary>
        /// <typeparam name="T">Type the response data should be deserialized to</typeparam>
        /// <param name="uriIdentifier">String containing THE anme of the uri</param>
        /// <param name="errorMessage">Error message to incldude in the <paramref name="errorMessage"/></param>
        /// <param name="parameters">Parameters to pass in the url - optional</param>
        /// <param name="acceptRestRequest">Header Accept value for the rest request</param>
        /// <returns>IRestResponse</returns>
        IRestResponse<T> Get<T>(string uriIdentifier, string errorMessage,Dictionary<string, string> parameters = null, string acceptRestRequest = "");

        /// <summary>
        /// Sends a Get request asynchronously
        /// </summary>
        /// <typeparam name="T">Type the response data should be deserialized to</typeparam>
        /// <param name="uriIdentifier">String containing THE anme of the uri</param>
        /// <param name="errorMessage">Error message to incldude in the <paramref name="errorMessage"/></param>
        /// <param name="parameters">Parameters to pass in the url - optional</param>
        /// <param name="acceptRestRequest">Header Accept value for the rest request</param>
        /// <returns>IRestResponse</returns>
        Task<IRestResponse<T>> GetAsync<T>(string uriIdentifier, string errorMessage, Dictionary<string, string> parameters = null, string acceptRestRequest = "");
    }
}
