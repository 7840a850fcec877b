using System;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Contains all information required for EOT with Transfer.
    /// </summary>
    [Serializable]
    public class TripEndWithTransferDTO
    {
        /// <summary>
        /// Gets or sets the ticket.
        /// </summary>
        /// <value>The ticket.</value>
        public Selfscan.DTO.TicketDTO Ticket { get; set; }

        /// <summary>
        /// Gets or sets the trip end properties.
        /// </summary>
        /// <value>The trip end properties.</value>
        public ShoppingTripEndPropertiesDTO TripEndProperties { get; set; }
    }
}
