/*
 * Holds one table pairing core and selfscan item description types and reads it in both
 * directions. Forward lookup uses the key, and backward lookup scans the values.
 */
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    internal static class ItemDescriptionTypeMapper
    {
        private static Dictionary<ItemDescriptionType, Velrenia.Selfscan.ItemDescriptionType> _itemDescriptionTypeDictionary =
            new Dictionary<ItemDescriptionType, Velrenia.Selfscan.ItemDescriptionType>
            {
                {ItemDescriptionType.Scan, Velrenia.Selfscan.ItemDescriptionType.Default},
                {ItemDescriptionType.One, Velrenia.Selfscan.ItemDescriptionType.Short},
                {ItemDescriptionType.Two, Velrenia.Selfscan.ItemDescriptionType.Long}
            };

        internal static ItemDescriptionType Map(Velrenia.Selfscan.ItemDescriptionType selfscanItemDescriptionType)
        {
            // Scans the pairs for a matching value. For an unlisted selfscan type, FirstOrDefault
            // returns a default pair, so the result is the core enum's zero value.
            return _itemDescriptionTypeDictionary.FirstOrDefault(x => x.Value == selfscanItemDescriptionType).Key;
        }

        internal static Velrenia.Selfscan.ItemDescriptionType ReverseMap(ItemDescriptionType itemDescriptionType)
        {
            // Core types that are not in the table fall back to the selfscan Default.
            return _itemDescriptionTypeDictionary.TryGetValue(itemDescriptionType, out var result)
                ? result
                : Velrenia.Selfscan.ItemDescriptionType.Default;
        }
    }
}
