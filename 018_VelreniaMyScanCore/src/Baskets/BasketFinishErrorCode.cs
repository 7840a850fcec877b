namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Codes returned when a basket could not be finished
    /// </summary>
    public enum BasketFinishErrorCode
    {
        /// <summary>
        /// Basket not found.
        /// </summary>
        BasketNotFound = 0,

        /// <summary>
        /// Other error.
        /// </summary>
        Other,

        /// <summary>
        /// Service unavailable.
        /// </summary>
        ServiceUnavailable,

        /// <summary>
        /// Basket not sent.
        /// </summary>
        BasketNotSent,

        /// <summary>
        /// Basket is cancelled.
        /// </summary>
        BasketCancelled
    }
}
