/*
 * Contract every log destination implements: take one message with its level.
 */
namespace Velrenia.Logging {
    public interface ILogWriter {
        void Write(string message, LogLevel level);
    }
}
