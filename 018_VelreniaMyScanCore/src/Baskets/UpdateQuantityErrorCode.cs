namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Codes returned when item quantity is not updated
    /// </summary>
    public enum UpdateQuantityErrorCode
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
        /// Other error.
        /// </summary>
        Other,

        /// <summary>
        /// Service unavailable.
        /// </summary>
        ServiceUnavailable,

        /// <summary>
        /// Basket is cancelled.
        /// </summary>
        BasketCancelled = 8
    }
}
