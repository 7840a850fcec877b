using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;

namespace Velrenia.Caching.Memory
{
    public class MemoryCacheFactory<Tkey, TValue> : ICacheFactory<Tkey, TValue>
    {
        IMemoryCache _staticCacheInstance;
        private readonly object _staticCacheLock = new object();

        private MemoryCacheFactory()
        {
        }

        public ICache<Tkey, TValue> Create(CacheSettings settings)
        {
            ICache<Tkey, TValue> cache = new Cache<Tkey, TValue>(CreateUnderlyingCache(settings), settings);
            return cache;
        }

        private static MemoryCache CreateUnderlyingCache(CacheSettings settings)
        {
            return new MemoryCache(new MemoryCacheOptions());
        }

        public ICache<Tkey, TValue> CreateStatic(CacheSettings settings)
        {
            // I use static instance so that I can have multiple caches (with different settings) that are based on this same instance.
            // In that way in second call, we will get underlying cache instance, but settings will be different - allowing cache instances with different settings on the same underlying cache instance.
            lock (_staticCacheLock)
            {
                if (_staticCacheInstance == null)
                {
                    _staticCacheInstance = CreateUnderlyingCache(settings);
                }
            }

            ICache<Tkey, TValue> cache = new Cache<Tkey, TValue>(_staticCacheInstance, settings);

            return cache;
        }

        public static ICacheFactory<Tkey, TValue> Instance { get; } = new MemoryCacheFactory<Tkey, TValue>();
    }
}
