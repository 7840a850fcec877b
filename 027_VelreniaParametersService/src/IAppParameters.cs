/*
 * Declares a key lookup that reports success and hands back a string value.
 */
using Velrenia.Caching;

namespace Velrenia.ParametersService
{
    public interface IAppParameters
    {
        bool TryGet(string key, out string value);
    }
}
