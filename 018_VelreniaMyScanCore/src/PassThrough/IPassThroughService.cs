using System.Collections.Generic;

namespace Velrenia.MyScan.Core.PassThrough
{
    public interface IPassThroughService
    {
        /// <summary>
        /// Perform a GET request to loaded web service
        /// </summary>
        /// <remarks>
        /// URL to load web service can be configured in file "ScanAppConfig.json" in field "PassThroughServiceConfiguration"
        /// </remarks>
        /// <param name="address">Service address, required</param>
        /// <param name="parameters">Service parameters, optional</param>
        /// <param name="headers">Service call headers, optional</param>
        /// <returns>
        /// Service response
        /// </returns>
        PassThroughResponse Get(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null);

        /// <summary>
        /// Perform a POST request to loaded web service
        /// </summary>
        /// <remarks>
        /// URL to load web service can be configured in file "ScanAppConfig.json" in field "PassThroughServiceConfiguration"
        /// </remarks>
        /// <param name="address">Service address, required</param>
        /// <param name="parameters">Service parameters, optional</param>
        /// <param name="content">POST data, optional</param>
        /// <param name="headers">Service call headers, optional</param>
        /// <returns>
        /// Service response
        /// </returns>
        PassThroughResponse Post(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null);

        /// <summary>
        /// Perform a PUT request to loaded web service
        /// </summary>
        /// <remarks>
        /// URL to load web service can be configured in file "ScanAppConfig.json" in field "PassThroughServiceConfiguration"
        /// </remarks>
        /// <param name="address">Service address, required</param>
        /// <param name="parameters">Service parameters, optional</param>
        /// <param name="content">POST data, optional</param>
        /// <param name="headers">Service call headers, optional</param>
        /// <returns>
        /// Service response
        /// </returns>
        PassThroughResponse Put(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null);

        /// <summary>
        /// Perform a DELETE request to loaded web service
        /// </summary>
        /// <remarks>
        /// URL to load web service can be configured in file "ScanAppConfig.json" in field "PassThroughServiceConfiguration"
        /// </remarks>
        /// <param name="address">Service address, required</param>
        /// <param name="parameters">Service parameters, optional</param>
        /// <param name="headers">Service call headers, optional</param>
        /// <returns>
        /// Service response
        /// </returns>
        PassThroughResponse Delete(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null);
    }
}
