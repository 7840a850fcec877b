namespace VELRENIA.Threading.Concurrency
{
    /// <summary>
    /// How a concurrent function schedules its work.
    /// </summary>
    public sealed class ConcurrencyOptions
    {
        public ConcurrencyOptions()
        {
            Scheduler = new DefaultConcurrencyScheduler();
            MaxDegreeOfParallelism = -1;
        }

        /// <summary>
        /// Runs the work items; the thread pool by default.
        /// </summary>
        public ConcurrencyScheduler Scheduler { get; set; }

        /// <summary>
        /// The most work items pending or waiting to be read at once; a negative value means no limit.
        /// </summary>
        public int MaxDegreeOfParallelism { get; set; }
    }
}
