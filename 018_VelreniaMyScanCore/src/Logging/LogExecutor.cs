using System;

namespace Velrenia.MyScan.Core.Logging
{
    /// <summary>
    /// A method in the form of the Try... pattern.
    /// </summary>
    public delegate bool TryFunc<in TInput, TResult>(TInput input, out TResult result);

    /// <summary>
    /// Executes the calls of a decorator and writes their start, end and errors to <see cref="LogService.Instance"/>.
    /// Exceptions are passed on to the caller.
    /// </summary>
    public sealed class LogExecutor
    {
        private readonly string _name;

        public LogExecutor(string name)
        {
            _name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public void Execute(string methodName, Action action)
        {
            Execute(methodName, () =>
            {
                action();
                return true;
            });
        }

        public T Execute<T>(string methodName, Func<T> func)
        {
            var call = _name + "." + methodName;
            LogService.Instance?.Debug(call + " called.");
            try
            {
                var result = func();
                LogService.Instance?.Debug(call + " finished.");
                return result;
            }
            catch (Exception ex)
            {
                LogService.Instance?.Error(call + " failed: " + ex.Message, ex);
                throw;
            }
        }

        public bool Execute<TInput, TResult>(string methodName, TryFunc<TInput, TResult> func, TInput input, out TResult result)
        {
            var output = default(TResult);
            var succeeded = Execute(methodName, () => func(input, out output));
            result = output;
            return succeeded;
        }
    }
}
