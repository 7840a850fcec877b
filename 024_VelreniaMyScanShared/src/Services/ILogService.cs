/*
 * Logging contract with four overloads. The tag and the level can be left out, but a message is
 * always required.
 */
using Velrenia.Logging;

namespace Velrenia.MyScan.Shared.Services
{
	public interface ILogService
		{
		void LogWriter(string tag, string message,LogLevel level);
		void LogWriter(string tag, string message);
		void LogWriter(string message, LogLevel level);
		void LogWriter(string message);
		}
}
