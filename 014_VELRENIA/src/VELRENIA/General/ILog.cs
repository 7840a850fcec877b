using System;

namespace VELRENIA.General
{
    /// <summary>
	/// Represents a class that can log elements.
	/// </summary>
	public interface ILog
	{
        /// <summary>
		/// Writes a new entry in log file.
		/// </summary>
		/// <param name="nValue">The text to write.</param>
        /// <param name="nLogLevel">A <see cref="LogVolume"/> value.</param>
		void WriteEntry(string nValue, LogVolume nLogLevel);

		/// <summary>
		/// Write log entry into alternative log file
		/// </summary>
		/// <param name="nAlternativeLogFile">Name of the alternative log file.</param>
		/// <param name="nValue">The text to write.</param>
		/// <param name="nLogLevel">A <see cref="LogVolume"/> value.</param>
		void WriteEntry(string nAlternativeLogFile, string nValue, LogVolume nLogLevel);

		/// <summary>
        /// Writes a new emtpy line on log file.
        /// </summary>
        void WriteNewLine();
		
		/// <summary>
		/// Writes a header in log file.
		/// </summary>
		/// <param name="nHeader">The header text to write.</param>
        /// <param name="nLogLevel">A <see cref="LogVolume"/> value.</param>
		void WriteHeader(string nHeader, LogVolume nLogLevel);

		/// <summary>
		/// Writes a new line in log file.
		/// </summary>
        /// <param name="nLogLevel">A <see cref="LogVolume"/> value.</param>
        void WriteSeparationLine(LogVolume nLogLevel);

		/// <summary>
		/// Represents the delegate that will be ivoked whenever an log event raises.
		/// </summary>
		event LogDelegate EventLog;

        /// <summary>
        /// Writes an object to log.
        /// </summary>
        /// <param name="nObject">The object instance to log.</param>
        /// <param name="nType">The object type to log.</param>
        /// <param name="nLogLevel">A <see cref="LogVolume"/> value.</param>
        void LogObject(object nObject, Type nType, LogVolume nLogLevel);
    }
}
