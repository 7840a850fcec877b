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
        BasketCancelled,

        /// <summary>
        /// No error.
        /// </summary>
        None,

        /// <summary>
        /// The basket is not paid.
        /// </summary>
        NotPaid,

        /// <summary>
        /// The payment is canceled.
        /// </summary>
        PaymentCanceled,

        /// <summary>
        /// The finish of the basket is rejected.
        /// </summary>
        BasketFinishRejected,

        /// <summary>
        /// Communication error.
        /// </summary>
        CommunicationError
    }
}
