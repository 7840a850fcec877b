/*
 * Creates IRestClient instances from a full settings object or from a mode alone, optionally with
 * a log writer, and in one overload with a serializer dictionary as well.
 */
using System.Collections.Generic;

using Velrenia.Logging;
using Velrenia.Serialization;

namespace Velrenia.Rest.Factory
{
    public interface IRestClientFactory
    {
        IRestClient GetRestClient(IRestClientSetting restClientSetting);
        IRestClient GetRestClient(RestClientMode mode);
        IRestClient GetRestClient(IRestClientSetting restClientSetting, ILogWriter restLog);
        IRestClient GetRestClient(RestClientMode pureRest, ILogWriter log);
        IRestClient GetRestClient(RestClientMode mode, IDictionary<string, ISerializer> serializers, ILogWriter log);
    }
}
