/*
 * Converts item descriptions between the selfscan and core models in both directions, either one
 * at a time or as a batch. The batch methods loop over the single-item methods. The description
 * type is translated through ItemDescriptionTypeMapper, while language and text are copied
 * unchanged.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    /// <summary>
    /// Maps Selfscan.ItemDescription to ItemDescription and back.
    /// </summary>
    internal static class ItemDescriptionMapper
    {
        public static ItemDescription Map(Velrenia.Selfscan.ItemDescription selfscanItemDescription)
        {
            // ParameterCheck guards the argument before any of its fields are read.
            ParameterCheck.CheckNotNull(selfscanItemDescription, nameof(selfscanItemDescription));
            var itemDescription = new ItemDescription(ItemDescriptionTypeMapper.Map(selfscanItemDescription.Type), selfscanItemDescription.Language, selfscanItemDescription.Description);
            return itemDescription;
        }

        /// <summary>
        /// Returns a new list in input order, so an empty array gives an empty list. A null element
        /// reaches Map and fails its check there.
        /// </summary>
        public static IEnumerable<ItemDescription> MultipleMap(Velrenia.Selfscan.ItemDescription[] selfscanItemDescriptions)
        {
            ParameterCheck.CheckNotNull(selfscanItemDescriptions, nameof(selfscanItemDescriptions));

            List<ItemDescription> itemDescriptions = new List<ItemDescription>();
            foreach (var selfscanItemDescription in selfscanItemDescriptions)
            {
                itemDescriptions.Add(Map(selfscanItemDescription));
            }
            return itemDescriptions;
        }

        public static Velrenia.Selfscan.ItemDescription ReverseMap(ItemDescription itemDescription)
        {
            ParameterCheck.CheckNotNull(itemDescription, nameof(itemDescription));
            // A core type that is missing from the type table becomes Default on the selfscan
            // side.
            var selfscanItemDescription = new Velrenia.Selfscan.ItemDescription(ItemDescriptionTypeMapper.ReverseMap(itemDescription.Type), itemDescription.Language, itemDescription.Description);
            return selfscanItemDescription;
        }

        /// <summary>
        /// The array result is what PackagingMapper.ReverseMap passes into the selfscan Packaging
        /// constructor.
        /// </summary>
        public static Velrenia.Selfscan.ItemDescription[] MultipleReverseMap(IEnumerable<ItemDescription> itemDescriptions)
        {
            ParameterCheck.CheckNotNull(itemDescriptions, nameof(itemDescriptions));

            List<Velrenia.Selfscan.ItemDescription> selfscanItemDescriptions = new List<Velrenia.Selfscan.ItemDescription>();
            foreach (var itemDescription in itemDescriptions)
            {
                selfscanItemDescriptions.Add(ReverseMap(itemDescription));
            }
            return selfscanItemDescriptions.ToArray();
        }
    }
}
