using System;
using System.IO;
using System.Threading.Tasks;
using Rest.Interface;

namespace Velrenia.Rest
{
    /// <summary>
    /// Interface for REST Client
    /// </summary>
    public interface IRestClient : IDisposable
    {
        /// <summary>
        /// Downloads request data as byte[].
        /// </summary>
        /// <param name="request">Request to be sent.</param>
        /// <returns>Raw response data as byte[].</returns>
        byte[] DownloadData(IRestRequest request);

        /// <summary>
        /// Assumes response as downloadable stream. NOTE - should be premeditively Dispose()'d.
        /// </summary>
        /// <param name="request">Request to be sent.</param>
        /// <returns>Stream filled with response data.</returns>
        Stream DownloadStream(IRestRequest request);

        /// <summary>
        /// Sends request and retreive response without any further serialization. 
        /// </summary>
        /// <param name="request">RestRequest to be sent.</param>
        /// <returns>Raw response from endpoint.</returns>
        IRestResponse Execute(IRestRequest request);

        /// <summary>
        /// Sends request and retreives response that is serialized automatically to T.
        /// </summary>
        /// <typeparam name="T">Class type to serialize response to.</typeparam>
        /// <param name="request">RestRequest to be sent.</param>
        /// <returns>Response from endpoint serialized to an instance of class of type T.</returns>
        IRestResponse<T> Execute<T>(IRestRequest request);

        Task<byte[]> DownloadDataAsync(IRestRequest request);
        Task<Stream> DownloadStreamAsync(IRestRequest request);
        Task<IRestResponse> ExecuteAsync(IRestRequest request);
        Task<IRestResponse<T>> ExecuteAsync<T>(IRestRequest request);
    }
}
