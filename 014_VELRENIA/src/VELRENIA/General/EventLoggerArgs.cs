/*
 * Defines the handler type that the ILog EventLog event uses.
 */
namespace VELRENIA.General
{
    /// <summary>
    /// Receives the text written to the log and its LogVolume level.
    /// </summary>
    public delegate void LogDelegate (string nText, LogVolume nLogLevel);

}
