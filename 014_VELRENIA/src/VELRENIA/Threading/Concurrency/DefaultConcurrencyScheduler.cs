/*
 * Runs each task on the .NET thread pool and passes the state object to the action unchanged.
 */
using System;
using System.Threading;

namespace VELRENIA.Threading.Concurrency
{
    internal sealed class DefaultConcurrencyScheduler : ConcurrencyScheduler
    {
        public override void ScheduleTask(Action<object> action, object state)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(action), state);
        }
    }
}
