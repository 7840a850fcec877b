using System;

namespace Velrenia.Payment.DTO
{
    /// <summary>
    /// DTO of one payment made for a transaction
    /// </summary>
    [Serializable]
    public class PaymentDTO
    {
    }
}
