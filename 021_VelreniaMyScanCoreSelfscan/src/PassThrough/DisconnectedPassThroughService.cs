/*
 * Implements the pass-through contract for when no server should be reached. Each of the four
 * verbs logs its own method name and returns 403 Forbidden with an empty body. It ignores the
 * address, parameters, content and headers, so no network request is ever made.
 */
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.PassThrough;
using System.Collections.Generic;
using System.Net;
namespace Velrenia.MyScan.Core.Selfscan.PassThrough
{
    /// <summary>
    /// Because the result is always the same response, callers can rely on its status code alone to
    /// tell that pass-through is unavailable.
    /// </summary>
    public sealed class DisconnectedPassThroughService : IPassThroughService
    {
        public PassThroughResponse Delete(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null)
        {
            LogService.Instance.Info("In DisconnectedPassThroughService.Delete");

            return new PassThroughResponse(HttpStatusCode.Forbidden, string.Empty);
        }

        public PassThroughResponse Get(string address, IDictionary<string, string> parameters = null, IDictionary<string, string> headers = null)
        {
            LogService.Instance.Info("In DisconnectedPassThroughService.Get");

            return new PassThroughResponse(HttpStatusCode.Forbidden, string.Empty);
        }

        public PassThroughResponse Post(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null)
        {
            LogService.Instance.Info("In DisconnectedPassThroughService.Post");

            return new PassThroughResponse(HttpStatusCode.Forbidden, string.Empty);
        }

        public PassThroughResponse Put(string address, IDictionary<string, string> parameters = null, object content = null, IDictionary<string, string> headers = null)
        {
            LogService.Instance.Info("In DisconnectedPassThroughService.Put");

            return new PassThroughResponse(HttpStatusCode.Forbidden, string.Empty);
        }
    }
}
