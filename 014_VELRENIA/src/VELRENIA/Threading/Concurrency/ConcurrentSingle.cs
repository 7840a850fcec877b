/*
 * Applies a Func to each source element as its own concurrent task and passes the return value to
 * the shared output queue. A call that throws is recorded as a per-item exception instead of
 * escaping, so the other elements still run and the failures surface together when enumeration
 * ends.
 */
using System;
using System.Collections.Generic;

namespace VELRENIA.Threading.Concurrency
{
    internal sealed class ConcurrentSingle<TSource, TResult> : ConcurrentFunction<TSource, TResult>
    {
        internal ConcurrentSingle(IEnumerable<TSource> source, Func<TSource, TResult> function, ConcurrencyOptions options)
            : base(source, options)
        {
            Function = function;
        }

        internal Func<TSource, TResult> Function
        {
            get;
            private set;
        }

        protected override void Invoke(TSource parameter)
        {
            try
            {
                AddOutput(Function.Invoke(parameter));
            }
            catch (Exception ex)
            {
                AddException(ex);
            }
        }
    }
}
