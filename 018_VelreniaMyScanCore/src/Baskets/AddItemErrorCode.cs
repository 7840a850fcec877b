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
        BasketCancelled = 14
    }
}
