using System;

namespace VELRENIA.Threading.Concurrency
{
    /// <summary>
    /// Runs the work items of a concurrent function.
    /// </summary>
    public abstract class ConcurrencyScheduler
    {
        public abstract void ScheduleTask(Action<object> action, object state);
    }
}
