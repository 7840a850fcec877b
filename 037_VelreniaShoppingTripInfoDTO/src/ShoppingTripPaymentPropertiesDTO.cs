using System;
using Velrenia.Payment.DTO;
using System.Collections.Generic;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Holds info needed for payment.
    /// </summary>
    [Serializable]
    public class ShoppingTripPaymentPropertiesDTO
    {
        /// <summary>
        /// Gets or sets the payments.
        /// </summary>
        /// <value>The payments.</value>
        public List<PaymentDTO> Payments { get; set; }
    }
}
