/*
 * Copies attributes between parser barcodes and self-scan attribute collections, in both
 * directions.
 */
using System.Collections.Generic;
using System.Linq;
using Velrenia.BarcodeParser.Barcodes;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    internal class SelfscanAttributeMapper
    {
        /// <summary>
        /// Adds each attribute of the barcode to the collection except the keys listed in
        /// toExclude; when no exclusions are given, params supplies an empty array and all keys are
        /// copied.
        /// </summary>
        public static void Map(Barcode barcode, Velrenia.Selfscan.Attributes.AttributeCollection attributeCollection,
            params string[] toExclude)
        {
            foreach (string key in barcode.Attributes.Keys)
            {
                if (toExclude.Contains(key))
                {
                    continue;
                }

                attributeCollection.Add(key, new Velrenia.Selfscan.Attributes.AttributeValues(barcode.Attributes[key]));
            }
        }

        /// <summary>
        /// Builds a name-to-values dictionary of the self-scan barcode's attributes, where each
        /// value is a read-only list of its string values; ToDictionary throws if a name appears
        /// twice.
        /// </summary>
        public static IReadOnlyDictionary<string, IReadOnlyList<string>> ReverseMap(
            Velrenia.Selfscan.Barcodes.Barcode attributeCollection)
        {
            return attributeCollection.AttributeNames.Select(key =>
                    new KeyValuePair<string, IReadOnlyList<string>>(key,
                        attributeCollection[key].GetValues<string>().ToList().AsReadOnly()))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }
    }
}
