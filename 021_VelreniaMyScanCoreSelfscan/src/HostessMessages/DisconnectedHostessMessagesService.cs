/*
 * Never sends a hostess message: each call only logs and reports false, whatever its arguments
 * are.
 */
namespace Velrenia.MyScan.Core.Selfscan.HostessMessages
{
    using MyScan.Core.Logging;
    using MyScan.Core.HostessMessages;

    public sealed class DisconnectedHostessMessagesService : IHostessMessagesService
    {
        public bool SendMessageToHostess(string title, string message, string storeNumber)
        {
            LogService.Instance.Info("In DisconnectedHostessMessagesService.SendMessageToHostess");
            return false;
        }
    }
}
