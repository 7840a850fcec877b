using System.Threading.Tasks;

namespace VELRENIA.General.Tasks
{
    /// <summary>Base class for background tasks</summary>
    public abstract class BackgroundTask
    {
        /// <summary>Event that signals the status of the task</summary>
        public event SignalStatusHandler SignalStatus;

        /// <summary>
        /// Signals task completion
        /// </summary>
        public void Finish()
        {
            if (SignalStatus != null)
            {
                SignalStatus(TaskStatus.RanToCompletion);
            }
        }

        /// <summary>
        /// Signals task cancellation
        /// </summary>
        public void Cancel()
        {
            if (SignalStatus != null)
            {
                SignalStatus(TaskStatus.Canceled);
            }
        }

        /// <summary>
        /// Signals task in progress
        /// </summary>
        public void InProgress()
        {
            if(SignalStatus != null)
            {
                SignalStatus(TaskStatus.Running);
            }

        }

    }
}
