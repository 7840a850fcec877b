/*
 * Declares two ways, Create and CreateStatic, to build an ICache from CacheSettings.
 */
namespace Velrenia.Caching
{
    public interface ICacheFactory<TKey, TValue>
    {
        ICache<TKey, TValue> Create(CacheSettings settings);
        ICache<TKey, TValue> CreateStatic(CacheSettings settings);
    }
}
