/*
 * Adapts the shared logging interfaces to Android logcat. Each LogWriter overload funnels into
 * Write, which maps the LogLevel to the matching Android.Util.Log call under the fixed tag
 * "LogService". Overloads without a level use Information.
 */
using Velrenia.Logging;
using Velrenia.MyScan.Shared.Services;
using LogLevel = Velrenia.Logging.LogLevel;

namespace Velrenia.MyScan.Mobile.Droid.Services
{
    public class LogService : ILogService, ILogWriter
    {
        /// <summary>
        /// The caller's tag goes into the message text, not the logcat tag: LogWriter("Net",
        /// "timeout", LogLevel.Error) writes "[Net]: timeout" at error priority.
        /// </summary>
        public void LogWriter(string tag, string message, LogLevel level) => Write($"[{tag}]: {message}", level);

        public void LogWriter(string tag, string message) => LogWriter(tag, message, LogLevel.Information);

        public void LogWriter(string message, LogLevel level) => Write(message, level);

        public void LogWriter(string message) => Write(message, LogLevel.Information);

        public void Write(string message, LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Debug:
                    global::Android.Util.Log.Debug("LogService", message);
                    break;
                case LogLevel.Verbose:
                    global::Android.Util.Log.Verbose("LogService", message);
                    break;
                case LogLevel.Information:
                    global::Android.Util.Log.Info("LogService", message);
                    break;
                case LogLevel.Warning:
                    global::Android.Util.Log.Warn("LogService", message);
                    break;
                case LogLevel.Error:
                    global::Android.Util.Log.Error("LogService", message);
                    break;
                case LogLevel.Fatal:
                    global::Android.Util.Log.Wtf("LogService", message);
                    break;
                // Any level not matched above is written at warning priority, so no message is
                // dropped. Fatal maps to Wtf.
                default:
                    global::Android.Util.Log.Warn("LogService", message);
                    break;
            }
        }
    }
}
