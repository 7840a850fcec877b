/*
 * Runs an action or a function that returns a value under shared error handling, with an optional
 * error message.
 */
using System;

namespace Velrenia.MyScan.Shared.Services
{
    public interface IErrorHandlerService
    {
        void Execute(Action action, bool showProgress = true, string errorMessage = null);

        T Execute<T>(Func<T> func, string errorMessage = null);
    }
}
