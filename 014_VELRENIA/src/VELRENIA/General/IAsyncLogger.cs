namespace VELRENIA.General
{
    /// <summary>
    /// Resembles a logging implementation for asynchronous logging.
    /// </summary>
    public interface IAsyncLogger
    {
        /// <summary>
        /// Interface implementation function.
        /// </summary>
        /// <param name="message">The message to write.</param>
        void Write(string message);
    }
}
