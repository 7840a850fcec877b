/*
 * Shorthand extension methods that forward a message to ILogWriter.Write with a fixed level; any
 * filtering is left to the writer itself.
 */
namespace Velrenia.Logging {
    public static class LogWriterExtensions {
        /// <summary>
        /// Debug is the lowest level, so the shifting writers drop these calls under their default
        /// minimum of Verbose.
        /// </summary>
        public static void WriteDebug(this ILogWriter logWriter, string msg) {
            logWriter.Write(msg, LogLevel.Debug);
        }

        public static void WriteError(this ILogWriter logWriter, string msg) {
            logWriter.Write(msg, LogLevel.Error);
        }

        public static void WriteFatal(this ILogWriter logWriter, string msg) {
            logWriter.Write(msg, LogLevel.Fatal);
        }

        public static void WriteInfo(this ILogWriter logWriter, string msg) {
            logWriter.Write(msg, LogLevel.Information);
        }

        public static void WriteVerbose(this ILogWriter logWriter, string msg) {
            logWriter.Write(msg, LogLevel.Verbose);
        }

        public static void WriteWarning(this ILogWriter logWriter, string msg) {
            logWriter.Write(msg, LogLevel.Warning);
        }
    }
}
