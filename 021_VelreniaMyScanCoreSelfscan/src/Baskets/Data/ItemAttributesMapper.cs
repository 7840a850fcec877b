/*
 * Turns a selfscan item's attribute collection into ItemAttributes. Six known attributes are read
 * with fixed defaults, and every attribute whose name is not in SelfscanAttributeNames.All is
 * gathered into a string dictionary of custom attributes.
 */
using System;
using System.Linq;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.Selfscan.Attributes;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    internal static class ItemAttributesMapper
    {
        public static ItemAttributes Map(ReadOnlyAttributeCollection attributes, byte ageRequired)
        {
            if (attributes == null)
            {
                throw new ArgumentNullException(nameof(attributes));
            }

            // The ageRequired argument is only a fallback, because an AgeRequired attribute on the
            // item overrides it. The other defaults apply when the attribute is missing:
            // duplication and removal allowed, no quantity prompt, empty scaled price code, and
            // the item counted.
            var itemAttributes = new ItemAttributes(
                attributes.GetValueOrDefault("AgeRequired", ageRequired),
                attributes.GetValueOrDefault("AllowDuplication", true),
                attributes.GetValueOrDefault("AllowRemove", true),
                attributes.GetValueOrDefault("AskQuantity", false),
                attributes.GetValueOrDefault("ScaledPriceCode", string.Empty),
                attributes.GetValueOrDefault("CountItem", true),
                GetCustomAttributes(attributes)
            );

            return itemAttributes;
        }

        private static System.Collections.Generic.IReadOnlyDictionary<string, string> GetCustomAttributes(ReadOnlyAttributeCollection attributes)
        {
            // Names are matched against the known list ignoring case. Each custom attribute keeps
            // only its first value as a string, or null when it has no values.
            var customAttributes = attributes
                .Where(attr => !SelfscanAttributeNames.All.Contains(attr.Key, StringComparer.OrdinalIgnoreCase))
                .ToDictionary(attr => attr.Key, attr => attr.Value?.FirstOrDefault()?.ToString());
            return customAttributes;
        }

    }
}
