/*
 * Numbers ten identification kinds from 0 to 9, among them exclusion variants for item ids and
 * barcodes; the last three carry Obsolete attributes.
 */
namespace Velrenia.Promotion.DTO
{
    using System;

    public enum IdentificationType
    {
        Barcode = 0,

        ItemId = 1,

        Group = 2,

        Attribute = 3,

        CustomerCard = 4,

        ExcludeItemId = 5,

        ExcludeBarcode = 6,

        /// <summary>
        /// Numbers are explicit, so removing these obsolete members would not renumber the others.
        /// </summary>
        [Obsolete("Not defined in 'My-Scan Item Data web-service interface' document and is redundant")]
        Subtotal = 7,

        [Obsolete("Not defined in 'My-Scan Item Data web-service interface' document and is only for testing")]
        Combination = 8,

        [Obsolete("Not defined in 'My-Scan Item Data web-service interface' document and is redundant")]
        AnyItem = 9,
    }
}
