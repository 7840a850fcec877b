namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Codes returned when an item is not added
    /// </summary>
    public enum AddItemErrorCode
    {
        /// <summary>
        /// Basket not found.
        /// </summary>
        BasketNotFound = 0,

        /// <summary>
        /// Item not found.
        /// </summary>
        ItemNotFound,

        /// <summary>
        /// Item overdue.
        /// </summary>
        ItemOverdue,

        /// <summary>
        /// Invalid packaging.
        /// </summary>
        InvalidPackaging,

        /// <summary>
        /// Invalid quantity.
        /// </summary>
        InvalidQuantity,

        /// <summary>
        /// Insufficient item capacity.
        /// </summary>
        InsufficientItemCapacity,

        /// <summary>
        /// Multiplication not allowed.
        /// </summary>
        MultiplicationNotAllowed,

        /// <summary>
        /// No item barcode.
        /// </summary>
        NoItemBarcode,

        /// <summary>
        /// Other error.
        /// </summary>
        Other,

        /// <summary>
        /// Service unavailable.
        /// </summary>
        ServiceUnavailable,

        /// <summary>
        /// Packaging required.
        /// </summary>
        PackagingRequired,

        /// <summary>
        /// Scanning not allowed.
        /// </summary>
        ScanningNotAllowed,

        /// <summary>
        /// Unique item already added.
        /// </summary>
        UniqueItemAlreadyAdded,

        /// <summary>
        /// Unique group already added.
        /// </summary>
        UniqueGroupAlreadyAdded,

        /// <summary>
        /// Basket is cancelled.
        /// </summary>
        BasketCancelled = 14,

        /// <summary>
        /// No error.
        /// </summary>
        None,

        /// <summary>
        /// Barcode not found.
        /// </summary>
        BarcodeNotFound,

        /// <summary>
        /// The item is recalled and out of retail.
        /// </summary>
        RecalledItemOutOfRetail,

        /// <summary>
        /// The item is excluded.
        /// </summary>
        ItemExcluded,

        /// <summary>
        /// The item is gluten free.
        /// </summary>
        GlutenFree,

        /// <summary>
        /// The item is vegetarian friendly.
        /// </summary>
        VegetarianFriendly,

        /// <summary>
        /// The item is excluded by its product mark.
        /// </summary>
        ItemExcludedByProductMark,

        /// <summary>
        /// The item is excluded by handle.
        /// </summary>
        ItemExcludedByHandle,

        /// <summary>
        /// The item is rejected.
        /// </summary>
        ItemRejected,

        /// <summary>
        /// The item is unmatched.
        /// </summary>
        ItemUnmatched,

        /// <summary>
        /// The weight is under the minimum.
        /// </summary>
        UnderMinimumWeight,

        /// <summary>
        /// The item is on sale.
        /// </summary>
        ItemOnSale,

        /// <summary>
        /// Second handset.
        /// </summary>
        SecondHandset,

        /// <summary>
        /// The item is not allowed.
        /// </summary>
        ItemNotAllowed
    }
}
