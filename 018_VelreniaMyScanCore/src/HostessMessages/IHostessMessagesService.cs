namespace Velrenia.MyScan.Core.HostessMessages
{
    public interface IHostessMessagesService
    {
        /// <summary>
        /// Send message to web API which will deliver to all hostesses
        /// </summary>
        /// <param name="title">Message title</param>
        /// <param name="message">Message body</param>
        /// <param name="storeNumber">Store number. "500" will use Velrenia.MyScan webapi value</param>
        /// <returns>
        /// Returns true if message could be sent, else false
        /// </returns>
        bool SendMessageToHostess(string title, string message, string storeNumber);
    }
}
