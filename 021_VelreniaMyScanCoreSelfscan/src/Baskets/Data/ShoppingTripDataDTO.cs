namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    /// <summary>
    /// Content of the shopping trips offline store.
    /// </summary>
    public sealed class ShoppingTripDataDTO
    {
        /// <summary>
        /// The ticket status.
        /// </summary>
        public Velrenia.Selfscan.DTO.TicketDTO Ticket { get; set; }

        /// <summary>
        /// The trip status.
        /// </summary>
        public ShoppingTripInfo.DTO.ShoppingTripInfoDTO ShoppingTripInfo { get; set; }

        /// <summary>
        /// The status of the shopping tip.
        /// </summary>
        public string ShoppingTripStatus { get; set; }

        /// <summary>
        /// The last system-action that occured for this trip (used to control auto-abort).
        /// </summary>
        public string LastAction { get; set; }
    }
}
