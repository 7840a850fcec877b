/*
 * Wraps an IMemoryCache and builds expiration options for each entry from CacheSettings. Set
 * without settings uses the default settings given to the constructor. Reads and removals go
 * straight to the underlying cache by key.
 */
using System;
using Microsoft.Extensions.Caching.Memory;

namespace Velrenia.Caching.Memory
{
    public class Cache<TKey, TValue> : ICache<TKey, TValue>
    {
        private readonly IMemoryCache _cache;
        private readonly CacheSettings _settings;

        public Cache(IMemoryCache cache, CacheSettings settings)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public void Remove(TKey key)
        {
            _cache.Remove(key);
        }

        public void Set(TKey key, TValue value)
        {
            // Falls back to the constructor's settings, so every entry written this way shares one
            // expiration policy.
            Set(key, value, _settings);
        }

        public void Set(TKey key, TValue value, CacheSettings settings)
        {
            // Options are read from settings at the time of each call, so later changes to a
            // settings object affect only later entries.
            var options = CreateOptions(settings);
            _cache.Set(key, value, options);
        }

        private static MemoryCacheEntryOptions CreateOptions(CacheSettings settings)
        {
            // Only the three expiration values are copied; other entry options keep their
            // defaults.
            return new MemoryCacheEntryOptions
            {
                AbsoluteExpiration = settings.AbsoluteExpiration,
                AbsoluteExpirationRelativeToNow = settings.AbsoluteExpirationRelativeToNow,
                SlidingExpiration = settings.SlidingExpiration,
            };
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            var result = _cache.TryGetValue(key, out value);
            return result;
        }
    }
}
