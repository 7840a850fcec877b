using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velrenia.MyScan.Core.MyPromo
{
    public interface IAdvertisementService
    {
        /// <summary>
        /// Gets an enumerable of Advertisements.
        /// </summary>
        /// <param name="cardNumber">The card number of the customer or empty if customer is not identified.</param>
        /// <param name="storeId">
        /// The store id where the Advertisements should be retrieved from,
        /// only used for getting anonymous ad (No cardnumber).
        /// </param>
        /// <param name="language">The preferred language culture</param>
        /// <returns>An enumerable of Advertisements</returns>
        /// <remarks>
        /// When GetAdvertisements is called the client should listen for DeviceInteracted event from the hardware abstraction layer,
        /// and notify the service when the user interaction respectively has started and stopped
        /// (when the screen saver screen is displayed, when the customer in front of the device
        /// leaves and the screen saver screen no longer should be displayed).
        /// </remarks>
        /// <seealso cref="AdvertisementType"/>
        /// <seealso cref="AdvertisementMediaType"/>
        IEnumerable<Advertisement> Get(string cardNumber, string storeId, string language);

        /// <summary>
        /// Gets an enumerable of Advertisements.
        /// </summary>
        /// <param name="cardNumber">The card number of the customer or empty if customer is not identified.</param>
        /// <param name="storeId">
        /// The store id where the Advertisements should be retrieved from,
        /// only used for getting anonymous ad (No cardnumber).
        /// </param>
        /// <param name="language">The preferred language culture</param>
        /// <returns>An enumerable of Advertisements</returns>
        /// <remarks>
        /// When GetAdvertisements is called the client should listen for DeviceInteracted event from the hardware abstraction layer,
        /// and notify the service when the user interaction respectively has started and stopped
        /// (when the screen saver screen is displayed, when the customer in front of the device
        /// leaves and the screen saver screen no longer should be displayed).
        /// </remarks>
        /// <seealso cref="AdvertisementType"/>
        /// <seealso cref="AdvertisementMediaType"/>
        Task<IEnumerable<Advertisement>> GetAsync(string cardNumber, string storeId, string language);

        /// <summary>
        /// Gets an enumerable of system advertisements.
        /// </summary>
        /// <param name="language">The preferred language culture</param>
        /// <param name="eventType">The event type of the system advertisement.</param>
        /// <param name="storeId">The store id where the Advertisements should be retrieved from.</param>
        /// <returns>An enumerable of Advertisements</returns>
        /// <seealso cref="AdvertisementType.SelfscanEvent"/>
        /// <seealso cref="AdvertisementMediaType"/>
        IEnumerable<Advertisement> GetSystem(string language, EventType eventType = EventType.All, string storeId = "");

        /// <summary>
        /// Gets an enumerable of system advertisements.
        /// </summary>
        /// <param name="language">The preferred language culture</param>
        /// <param name="eventType">The event type of the system advertisement.</param>
        /// <param name="storeId">The store id where the Advertisements should be retrieved from.</param>
        /// <returns>An enumerable of Advertisements</returns>
        /// <seealso cref="AdvertisementType.SelfscanEvent"/>
        /// <seealso cref="AdvertisementMediaType"/>
        Task<IEnumerable<Advertisement>> GetSystemAsync(string language, EventType eventType = EventType.All, string storeId = "");
    }
}
