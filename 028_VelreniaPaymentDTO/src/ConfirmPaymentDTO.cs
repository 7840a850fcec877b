using System;
using System.Collections.Generic;

namespace Velrenia.Payment.DTO
{
    /// <summary>
    /// DTO for confirm payment
    /// </summary>
    [Serializable]
    public class ConfirmPaymentDTO
    {
        /// <summary>
        /// JSON of transaction result
        /// </summary>
        public string PaymentResult { get; set; }

        /// <summary>
        /// Checksum of result
        /// </summary>
        public string PaymentEncoding { get; set; }
    }

    /// <summary>
    /// Response for confirm request
    /// </summary>
    [Serializable]
    public class ConfirmPaymentResultDTO
    {
        public ConfirmPaymentResultDTO()
        {
            Payments = new List<PaymentDTO>();
        }

        /// <summary>
        /// Store response errors
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Transaction result for confirmation
        /// </summary>
        public ConfirmPaymentResult Result { get; set; }

        public string OrderCode { get; set; }

        public string PaymentState { get; set; }

        public DateTime CreatedAt { get; set; }

        public decimal TotalAmount { get; set; }

        public List<PaymentDTO> Payments { get; set; }
    }

    /// <summary>
    /// Result of confirm payment
    /// </summary>
    public enum ConfirmPaymentResult
    {
        /// <summary>
        /// Transaction confirmation was saved
        /// </summary>
        Success,
        /// <summary>
        /// The transaction was confirmed and no changes have been necessary
        /// </summary>
        ConfirmationWasAlreadyDone,
        /// <summary>
        /// When transaction was not found
        /// </summary>
        Fail = 99
    }
}
