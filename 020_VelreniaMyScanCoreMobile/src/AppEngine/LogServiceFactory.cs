using Velrenia.Logging;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Mobile.AppEngine
{
	/// <summary>
	/// Creates the engine's log service, which writes through the app's log writer.
	/// </summary>
	internal static class LogServiceFactory
	{
		public static ILogService Create(ILogWriter logWriter)
		{
			return new LogService(logWriter);
		}
	}
}
