namespace Velrenia.MyScan.Core.Selfscan.HostessMessages
{
    /// <summary>
    /// This interface calculates whether native messages can be sent based on data
    /// </summary>
    interface IHostessMessageBehaviour
    {
        /// <summary>
        /// This method calculates whether native hostess messages can be sent
        /// </summary>
        /// <returns>Returns true if hostess messages can be sent, returns false otherwise</returns>
        bool CanSendMessage();
    }
}
