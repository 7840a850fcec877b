using System;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Trip end with full rescan on pos dto.
    /// </summary>
    [Serializable]
    public class TripEndWithFullRescanOnPosDTO
    {
        /// <summary>
        /// Gets or sets the ticket Id.
        /// </summary>
        /// <value>The ticket Id.</value>
        public string TicketId { get; set; }

        /// <summary>
        /// Gets or sets the pos number.
        /// </summary>
        /// <value>The pos number.</value>
        public int? PosNumber { get; set; }

        /// <summary>
        /// Gets or sets the pos address.
        /// </summary>
        /// <value>The pos address.</value>
        public string PosAddress { get; set; }
    }
}
