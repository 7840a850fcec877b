/*
 * Carries three optional expiration values for cache entries, set once through the constructor and
 * exposed only as read-only properties.
 */
using System;

namespace Velrenia.Caching
{
    public class CacheSettings
    {
        /// <summary>
        /// Each argument may be null, and none is checked against the others here.
        /// </summary>
        public CacheSettings(DateTimeOffset? absoluteExpiration, TimeSpan? absoluteExpirationRelativeToNow, TimeSpan? slidingExpiration)
        {
            AbsoluteExpiration = absoluteExpiration;
            AbsoluteExpirationRelativeToNow = absoluteExpirationRelativeToNow;
            SlidingExpiration = slidingExpiration;
        }

        public DateTimeOffset? AbsoluteExpiration { get; }
        public TimeSpan? AbsoluteExpirationRelativeToNow { get; }
        public TimeSpan? SlidingExpiration { get; }
    }
}
