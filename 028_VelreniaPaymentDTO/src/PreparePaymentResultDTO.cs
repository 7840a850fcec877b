using System;

namespace Velrenia.Payment.DTO
{
    /// <summary>
    /// DTO response from URI request
    /// </summary>
    [Serializable]
    public class PreparePaymentResultDTO
    {
        /// <summary>
        /// URI to transaction
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Result of payment prepare
        /// </summary>
        public PreparePaymentResult Result { get; set; }
    }

    /// <summary>
    /// Transaction request result
    /// </summary>
    public enum PreparePaymentResult
    {
        /// <summary>
        /// Transaction was created and return valid URI
        /// </summary>
        Success,

        /// <summary>
        /// Failure transaction was not created
        /// </summary>
        Fail
    }
}
