namespace Velrenia.Logging {
    /// <summary>
    /// A LogWriter that does nothing - 'no-op'
    /// </summary>
    internal sealed class DefaultLogWriter : ILogWriter {
        public void Write(string message, LogLevel level) {
            // do nothing
        }
    }
}
