using System;
using Velrenia.Logging;

namespace Velrenia.MyScan.Core.Logging
{
    /// <summary>
    /// Writes the log of the MyScan core to an <see cref="ILogWriter"/>.
    /// </summary>
    public class LogService : ILogService
    {
        private readonly ILogWriter _logWriter;

        /// <summary>
        /// The log service the MyScan core writes to; set when the app engine is created.
        /// </summary>
        public static ILogService Instance { get; set; }

        public LogService(ILogWriter logWriter)
        {
            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
        }

        public void Debug(string message) => _logWriter.Write(message, LogLevel.Debug);

        public void Info(string message) => _logWriter.Write(message, LogLevel.Information);

        public void Warning(string message) => _logWriter.Write(message, LogLevel.Warning);

        public void Error(string message, Exception ex = null) => _logWriter.Write(ex == null ? message : message + Environment.NewLine + ex, LogLevel.Error);

        public void Fatal(string message, Exception ex) => _logWriter.Write(ex == null ? message : message + Environment.NewLine + ex, LogLevel.Fatal);
    }
}
