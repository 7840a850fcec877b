/*
 * Shared literal values: the customer id that marks queue busting, the timestamp format for event
 * logs, and the default language code.
 */
namespace Velrenia.MyScan.Core.Selfscan
{
    /// <summary>
    /// DateTimeFormat uses the 24-hour HH, so a time of 14:05 logs as 14:05:00.
    /// </summary>
    static class SelfscanConstants
    {
        /// <summary>
        /// Queue busting customerID (a.k.a. card number) is the string literal "MultipleTickets"
        /// </summary>
        public const string CustomerIdQueueBusting = "MultipleTickets";

        /// <summary>
        /// DateTime format to use when logging attributes in EventLog
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Default language String in Selfscan solution 
        /// </summary>
        public const string DefaultLanguage = "en";
    }
}
