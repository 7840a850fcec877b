/*
 * Creates Item objects from definitions, either looked up in the CalculationContext by barcode or
 * by item reference, or passed in directly. Lookups that fail return the context's result with a
 * null item and build nothing; successful lookups also set the AllowDuplication attribute on the
 * new item from the definition's packagings, the chosen packaging and the
 * AllowDuplicationOnMultipacks setting.
 */
using System.Collections.Generic;
using Selfscan.Attributes;
using Selfscan.Barcodes;
using Selfscan.Tickets.Calculation;

namespace Selfscan.Items
{
    public static class ItemFactory
    {
        /// <summary>
        /// An iterator: no item is built until the result is enumerated, and each new enumeration
        /// builds fresh Item instances.
        /// </summary>
        internal static IEnumerable<Item> CreateAdditionalItems(CalculationContext context, ItemDefinition definition)
        {
            foreach (var additionalDefinition in definition.AdditionalItems)
            {
                yield return CreateItem(context, additionalDefinition);
            }
        }

        internal static GetItemDefinitionResult CreateItem(CalculationContext context, System.DateTime moment, ItemBarcode barcode, Packaging packaging, out Item item)
        {
            ItemDefinition definition;
            var retVal = context.GetItemDefinition(moment, barcode, out definition);
            if (retVal != GetItemDefinitionResult.Success)
            {
                item = null;
                return retVal;
            }
            // Attributes start from the definition and then take in those read from the barcode.
            item = CreateItem(context, definition, new ItemAttributeCollection(barcode));
            AddValueForAllowDuplicationAttribute(item, packaging, definition, context.Settings.AllowDuplicationOnMultipacks);
            return GetItemDefinitionResult.Success;
        }

        internal static GetItemDefinitionResult CreateItem(CalculationContext context, System.DateTime moment, ItemReference reference, Packaging packaging, out Item item)
        {
            ItemDefinition definition;
            var retVal = context.GetItemDefinition(moment, reference, out definition);
            if (retVal != GetItemDefinitionResult.Success)
            {
                item = null;
                return retVal;
            }
            // Only the definition's attributes are used here, unlike the barcode overload.
            item = CreateItem(context, definition);
            AddValueForAllowDuplicationAttribute(item, packaging, definition, context.Settings.AllowDuplicationOnMultipacks);
            return GetItemDefinitionResult.Success;
        }

        internal static Item CreateItem(CalculationContext context, ItemDefinition definition)
        {
            var attributes = new ItemAttributeCollection(definition.Attributes);
            var item = new Item(context, definition, attributes);
            return item;
        }

        internal static Item CreateItem(CalculationContext context, ItemDefinition definition, ItemAttributeCollection barcodeAttributes)
        {
            var combinedAttributes = new ItemAttributeCollection(definition.Attributes);
            combinedAttributes.AddCollection(barcodeAttributes);
            var item = new Item(context, definition, combinedAttributes);
            return item;
        }

        private static void AddValueForAllowDuplicationAttribute(Item item, Packaging packaging, ItemDefinition definition, bool allowDuplicationOnMultipacks)
        {
            var allowDuplicationAttribute = "AllowDuplication";
            // Items whose definition lists no packagings keep whatever AllowDuplication value
            // their attributes already have.
            if (definition.Packagings.Length > 0)
            {
                var allPackagingsAreMultiPacks = System.Linq.Enumerable.Count(definition.Packagings, p => p.Type == PackageType.Multipack) == definition.Packagings.Length;
                var allowDuplication = definition.Attributes.GetValueOrDefault(allowDuplicationAttribute, false);
                // When every packaging is a Multipack and the definition allows duplication, the
                // setting decides: AllowDuplicationOnMultipacks false gives false even though the
                // definition said true.
                if (allPackagingsAreMultiPacks && allowDuplication)
                {
                    item.Attributes.SetValue(allowDuplicationAttribute, allowDuplicationOnMultipacks);
                }
                else
                {
                    // Otherwise duplication is allowed only if the definition allows it and the
                    // chosen packaging is neither Container nor FullContainerItem; for example a
                    // definition with true scanned as Multipack gives true, as Container gives
                    // false.
                    var isNotContainerPackaging = packaging.Type != PackageType.Container && packaging.Type != PackageType.FullContainerItem;
                    item.Attributes.SetValue(allowDuplicationAttribute, isNotContainerPackaging && allowDuplication);
                }
            }
        }
    }
}
