/*
 * Typed key-value storage; Get falls back to a default that the caller supplies.
 */
namespace Velrenia.MyScan.Shared.Services
{
    public interface ISharedPreferencesService
    {
        T Get<T>(string key, T defaultValue);

        bool Put<T>(string key, T value);

        bool Clear();
    }
}
