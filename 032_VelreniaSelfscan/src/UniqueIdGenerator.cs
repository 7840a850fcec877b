/*
 * Makes the ids of scan entries, items and tickets.
 */
using System;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Creates identifiers that are unique across devices and servers.
    /// </summary>
    public static class UniqueIdGenerator
    {
        /// <summary>
        /// Creates a new unique identifier, a GUID as 32 hexadecimal digits.
        /// </summary>
        public static string CreateUniqueId()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
