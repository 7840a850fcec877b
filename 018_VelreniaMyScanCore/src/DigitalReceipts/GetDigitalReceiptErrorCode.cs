namespace Velrenia.MyScan.Core.DigitalReceipts
{
    /// <summary>
    /// Codes returned when a digital receipt could not be received
    /// </summary>
    public enum GetDigitalReceiptErrorCode
    {
        /// <summary>
        /// Digital receipt not found.
        /// </summary>
        ReceiptNotFound,
        /// <summary>
        /// Other error.
        /// </summary>
        Other,

        /// <summary>
        /// Service unavailable.
        /// </summary>
        ServiceUnavailable
    }
}
