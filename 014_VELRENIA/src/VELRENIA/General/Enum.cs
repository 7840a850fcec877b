namespace VELRENIA.General
{
    /// <summary>
	/// The different log volumes.
	/// </summary>
    public enum LogVolume
    {
        /// <summary>
        /// Low level logging.
        /// </summary>
        Low = 1,

        /// <summary>
        /// Medium level logging.
        /// </summary>
        Medium = 2,

        /// <summary>
        /// High level logging.
        /// </summary>
        High = 3
    }

    /// <summary>
	///LogMessageType enumeration.
	/// </summary>
    public enum LogMessageType
    {
        /// <summary>
        /// Error.
        /// </summary>
        Error,

        /// <summary>
        /// Flow.
        /// </summary>
        Flow
    }
}
