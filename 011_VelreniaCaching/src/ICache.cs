/*
 * Declares keyed storage with set, remove and try-get lookup; one Set overload also takes
 * CacheSettings.
 */
namespace Velrenia.Caching
{
    public interface ICache<TKey, TValue>
    {
        void Set(TKey key, TValue value);
        void Set(TKey key, TValue value, CacheSettings overRulingSettings);
        void Remove(TKey key);
        bool TryGetValue(TKey key, out TValue value);
    }
}
