using System;
using System.IO;

namespace Velrenia.Logging {
    public static class CriticalErrorLogger  {
        /// <summary>
        /// Log functionality on write to destination before Log initialization is done
        /// </summary>
        public static void Log(string message)
        {
            var axmLoggerMessage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + message;

            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CriticalError.txt");

            File.AppendAllLines(path, new[]
            {
                axmLoggerMessage,
                "",
            });
        }
    }
}
