/*
 * Names of the item attributes that the assortment sets on priced items and the ticket reads.
 */
namespace Velrenia.Selfscan.DTO.Extensions
{
    /// <summary>
    /// Attribute keys of the items that the assortment prices.
    /// </summary>
    public static class AssortmentProcessorConstants
    {
        /// <summary>
        /// The unit price of an item.
        /// </summary>
        public const string AttributeKeyUnitPrice = "UnitPrice";

        /// <summary>
        /// Whether an item may be removed from the ticket (missing means allowed); the same name that
        /// the basket reads as AllowRemove.
        /// </summary>
        public const string AttributeKeyAllowRemoval = "AllowRemove";
    }
}
