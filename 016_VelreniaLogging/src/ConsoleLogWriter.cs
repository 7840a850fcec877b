/*
 * Prints each message to standard output as "level - message", with no level filtering.
 */
using System;

namespace Velrenia.Logging {
    public class ConsoleLogWriter : ILogWriter {
        public void Write(string message, LogLevel level) {
            Console.WriteLine(string.Format("{0} - {1}", level, message));
        }
    }
}
