/*
 * Five-level logging contract; the exception is optional for Error but has no default for Fatal.
 */
using System;

namespace Velrenia.MyScan.Core.Logging
{
    public interface ILogService
    {
        void Debug(string message);
        void Info(string message);
        void Warning(string message);
        void Error(string message, Exception ex = null);
        void Fatal(string message, Exception ex);
    }
}
