using System;

namespace Velrenia.MyScan.Core.Logging
{
    /// <summary>
    /// The log service the app engine hands to the app; it writes to the log service of the core.
    /// </summary>
    internal class AppLogService : ILogService
    {
        private readonly ILogService _logService;

        public AppLogService(ILogService logService)
        {
            _logService = logService ?? throw new ArgumentNullException(nameof(logService));
        }

        public void Debug(string message) => _logService.Debug(message);

        public void Info(string message) => _logService.Info(message);

        public void Warning(string message) => _logService.Warning(message);

        public void Error(string message, Exception ex = null) => _logService.Error(message, ex);

        public void Fatal(string message, Exception ex) => _logService.Fatal(message, ex);
    }
}
