using System;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.HostessMessages
{
    /// <summary>
    /// Decorator which will write status and error information to the log.
    /// </summary>
    internal class LogHostessMessagesService : IHostessMessagesService
    {
        private readonly IHostessMessagesService _hostessMessagesService;
        private readonly LogExecutor _logExecutor;

        public LogHostessMessagesService(IHostessMessagesService hostessMessagesService)
        {
            _hostessMessagesService = hostessMessagesService ?? throw new ArgumentNullException(nameof(hostessMessagesService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        public bool SendMessageToHostess(string title, string message, string storeNumber) => _logExecutor.Execute(nameof(SendMessageToHostess), () => _hostessMessagesService.SendMessageToHostess(title, message, storeNumber));
    }
}
