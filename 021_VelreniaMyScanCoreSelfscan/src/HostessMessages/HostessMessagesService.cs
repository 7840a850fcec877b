/*
 * Sends a message to the hostess through the business server, but only when the behaviour object
 * allows it; otherwise it returns false without any server call.
 */
namespace Velrenia.MyScan.Core.Selfscan.HostessMessages
{
    using System;
    using MyScan.Core.HostessMessages;
    using Velrenia.MyScan.Core.Selfscan.BusinessServer;

    internal sealed class HostessMessagesService : IHostessMessagesService
    {
        private readonly IBusinessServerRestClient _businessServerRestClient;
        private readonly IHostessMessageBehaviour _defaultHostessMessageBehaviour;

        public HostessMessagesService(IBusinessServerRestClient businessServerRestClient, IHostessMessageBehaviour defaultHostessMessageBehaviour)
        {
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));
            _defaultHostessMessageBehaviour = defaultHostessMessageBehaviour ?? throw new ArgumentNullException(nameof(defaultHostessMessageBehaviour));
        }

        public bool SendMessageToHostess(string title, string message, string storeNumber)
        {
            var isMessageSent = false;

            if (_defaultHostessMessageBehaviour.CanSendMessage())
            {
                // The message kind "AppGeneratedMessage" and the value "4" are the same for every
                // call, and the send time comes from the local clock through DateTime.Now.
                isMessageSent = _businessServerRestClient.SendMessageToHostess("AppGeneratedMessage", title, message, "4", storeNumber, DateTime.Now);
            }

            return isMessageSent;
        }
    }
}
