namespace VELRENIA.General
{
    /// <summary>
    /// Resembles a logging implementation for synchronous logging.
    /// </summary>
    public interface ILogging
    {
        void WriteLog(string message);
    }
}
