using System;
using Velrenia.Selfscan.DTO;

namespace Velrenia.Payment.DTO
{

    /// <summary>
    /// DTO for prepare payment
    /// </summary>
    [Serializable]
    public class PreparePaymentDTO
    {
        /// <summary>
        /// Unique code for transaction on selfscan
        /// </summary>
        public string OrderCode { get; set; }        

        /// <summary>
        /// Device id for transaction
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Transaction amount
        /// </summary>
        public decimal AmountValue { get; set; }

        /// <summary>
        /// Meta data for transaction
        /// </summary>
        public TicketMetaDataDTO TicketMetaDataDTO { get; set; }
    }
}
