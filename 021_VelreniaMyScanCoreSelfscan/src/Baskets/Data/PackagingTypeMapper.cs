/*
 * Holds one table pairing core and selfscan packaging types and reads it in both directions.
 * Forward lookup uses the key, and backward lookup scans the values.
 */
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    internal static class PackagingTypeMapper
    {
        /// <summary>
        /// Core RecommendedPackaging pairs with selfscan Undefined, and core Undefined pairs with
        /// selfscan Recommended.
        /// </summary>
        private static Dictionary<PackagingType, Velrenia.Selfscan.PackagingType> _packagingTypeDictionary =
            new Dictionary<PackagingType, Velrenia.Selfscan.PackagingType>
            {
                {PackagingType.RecommendedPackaging, Velrenia.Selfscan.PackagingType.Undefined},
                {PackagingType.Container, Velrenia.Selfscan.PackagingType.Container},
                {PackagingType.FullContainer, Velrenia.Selfscan.PackagingType.FullContainerItem},
                {PackagingType.Recipient, Velrenia.Selfscan.PackagingType.Recipient},
                {PackagingType.Undefined, Velrenia.Selfscan.PackagingType.Recommended}
            };

        internal static PackagingType Map(Velrenia.Selfscan.PackagingType packagingType)
        {
            // An unlisted selfscan type finds no pair, so FirstOrDefault yields the core enum's
            // zero value.
            return _packagingTypeDictionary.FirstOrDefault(x => x.Value == packagingType).Key;
        }

        internal static Velrenia.Selfscan.PackagingType ReverseMap(PackagingType packagingType)
        {
            // An unlisted core type becomes selfscan Undefined, which Map would read back as
            // RecommendedPackaging.
            return _packagingTypeDictionary.TryGetValue(packagingType, out var result)
                ? result
                : Velrenia.Selfscan.PackagingType.Undefined;
        }
    }
}
