/*
 * Fixed values for hostess messages sent from the app; both are strings because
 * SendMessageToHostess takes the message type and priority as strings.
 */
namespace Velrenia.MyScan.Core.Selfscan.HostessMessages
{
    static class Constants
    {
        /// <summary>
        /// Hostess messages sent from client are of type AppGeneratedMessage
        /// </summary>
        public const string MessageType = "AppGeneratedMessage";

        /// <summary>
        /// Default priority of messages sent from client are 4
        /// </summary>
        public const string HostessMessagePriority = "4";
    }
}
