/*
 * Static entry point that forwards every call to one process-wide writer. That writer is a no-op
 * DefaultLogWriter until Writer is assigned, and the one-argument Write logs at Information.
 */
namespace Velrenia.Logging {
    public static class Log {
        static ILogWriter writer = new DefaultLogWriter();

        public static ILogWriter Writer {
            get {
                return writer;
            }

            set {
                writer = value;
            }
        }

        public static void Write(string message) {
            Write(message, LogLevel.Information);
        }

        public static void Write(string message, LogLevel level) {

            Writer.Write(message, level);
        }
    }
}
