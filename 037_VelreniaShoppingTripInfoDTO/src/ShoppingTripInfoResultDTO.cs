using System;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Holds the Shopping Trip info result dto.
    /// </summary>
    [Serializable]
    public class ShoppingTripInfoResultDTO
    {
        /// <summary>
        /// gets or sets if we were able to set up the trip itself.
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// gets or sets the shopping trip info sent by the applikation.
        /// </summary>
        public ShoppingTripInfoDTO ShoppingTripInfo { get; set; }
    }

}
