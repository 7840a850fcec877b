using VELRENIA.General;
using System.Threading.Tasks;

namespace VELRENIA.Scheduling
{
    /// <summary>
	/// Task due event handler.
	/// </summary>
	public delegate void TaskDueHandler(ScheduledTask scheduledTask);

	/// <summary>
	/// Task due event handler.
	/// </summary>
	public delegate void TaskDueHandler<TaskType>(ScheduledTask<TaskType> scheduledTask);

    /// <summary>
	/// Represents a unit of time.
	/// </summary>
	public enum TimeUnit
	{
		/// <summary>
		/// Time expressed in milliseconds.
		/// </summary>
		Milliseconds,

		/// <summary>
		/// Time expressed in seconds.
		/// </summary>
		Seconds,

		/// <summary>
		/// Time expressed in minutes.
		/// </summary>
		Minutes,

		/// <summary>
		/// Time expressed in hours.
		/// </summary>
		Hours,

		/// <summary>
		/// Time expressed in days.
		/// </summary>
		Days,

		/// <summary>
		/// Time expressed in weeks.
		/// </summary>
		Weeks,

		/// <summary>
		/// Time unit is unknown.
		/// </summary>
		Unknown
	}
}

namespace VELRENIA.General.Tasks
{
	/// <summary>
	/// Task status signaling delegate.
	/// </summary>
	/// <param name="status">The current task status.</param>
	public delegate void SignalStatusHandler(System.Threading.Tasks.TaskStatus status);

}
