using System;
using Velrenia.Selfscan.DTO;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Shopping trip start data.
    /// </summary>
    [Serializable]
    public class ShoppingTripStartDataDTO
    {
        /// <summary>
        /// Origin the trip.
        /// </summary>
        public string Origin { get; set; }

        /// <summary>
        /// Ticket meta data.
        /// </summary>
        public TicketMetaDataDTO TicketMetaData { get; set; }
    }

}
