using Velrenia.MyScan.Core.Settings;
using Velrenia.Selfscan.Processing;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    ///     Creates ticket processors
    /// </summary>
    public interface ITicketProcessorFactory
    {
        /// <summary>
        ///     Creates a ticket processor for a store and customer
        /// </summary>
        /// <param name="storeId"> Store identifier</param>
        /// <param name="customerNumber"> Customer number</param>
        /// <param name="preferredLanguage"> Preferred language of the customer</param>
        /// <param name="settings"> Settings to use</param>
        /// <returns> A ticket processor</returns>
        ITicketProcessor Create(string storeId, string customerNumber, string preferredLanguage, BaseSettings settings);
    }
}
