using System;
using System.Collections.Generic;
using System.Threading;

namespace VELRENIA.Scheduling
{
    public class ScheduledTask : IDisposable
    {
        private const int MinResolution = 15;
        private const int MaxResolution = 5000;
        private static readonly List<ScheduledTask> tasks = new List<ScheduledTask>();
        private static readonly object tasksLock = new object();
        private static readonly AutoResetEvent handle = new AutoResetEvent(false);
        private static long lastTickCount = Schedule.RebootTickCount;
        private static DateTime lastDateTime = DateTime.Now;
        private static Thread taskThread = null;
        private Schedule schedule;

        /// <summary>
        /// Occurs when the scheduler needs to execute the task.
        /// </summary>
        public event TaskDueHandler TaskDue;

        protected ScheduledTask() { }

        /// <summary>
        /// Instantiates a new instance of ScheduledTask.
        /// </summary>
        /// <param name="schedule">A Schedule that defines when the task is executed.</param>
        public ScheduledTask(Schedule schedule)
        {
            Construct(schedule);
        }

        /// <summary>
        /// Instantiates a new instance of ScheduledTask.
        /// </summary>
        /// <param name="schedule">A Schedule that defines when the task is executed.</param>
        /// <param name="handler">A TaskDueHandler that will be called when the schedule indicates that the task should be executed.</param>
        public ScheduledTask(Schedule schedule, TaskDueHandler handler)
        {
            this.TaskDue += handler;
            Construct(schedule);
        }

        /// <summary>
        /// Indicates whether or not the scheduler should make a best effort attempt to maintain the interval in case of processing overload.
        /// </summary>
        /// <remarks>
        /// Setting this property to true indicates that seconds from 12:00:00 to 12:00:10 must activate a "every second" event exactly 10 times if the 
        /// current system time is adapted while running tasks. Assuming the "real time" clock events takes 10.1 seconds to execute, the new time is 12:00:10, 
        /// and catching up is enabled this means during the schedulers managment of tasks, the next second task is scheduled to execute "now".
        /// </remarks>
        public bool CatchingUpEnabled { get; set; }

        protected void Construct(Schedule schedule)
        {
            this.schedule = schedule;

            lock (tasksLock)
            {
                tasks.Add(this);
                if (taskThread == null)
                {
                    taskThread = new Thread(MonitorTasks);
                    taskThread.IsBackground = true;
                    taskThread.Start();
                }
                else
                {
                    // in case we are sleeping
                    handle.Set();
                }

                schedule.Initialize();
            }
        }

        private static void MonitorTasks()
        {
            while (true)
            {
                bool quit = false;
                List<ScheduledTask> tasksDue = new List<ScheduledTask>();

                int? millisecondsTillNextTaskDue = null;

                long currentTickCount = Schedule.RebootTickCount;
                DateTime currentDateTime = DateTime.Now;                

                TimeFrame timeFrame = new TimeFrame(lastTickCount, lastDateTime, currentTickCount - 1, new DateTime(currentDateTime.Ticks - 1));

                lock (tasksLock)
                {                   
                    for (int i = tasks.Count - 1; i >= 0; i--)
                    {
                        ScheduledTask task = tasks[i];
                        long? ticksToNext;
                        int count = task.schedule.CountOccurrencesBetween(timeFrame, !task.CatchingUpEnabled, out ticksToNext);
                        for (int j = 0; j < count; j++)
                        {
                            tasksDue.Add(task);
                            if (!task.CatchingUpEnabled)
                            {
                                break;
                            }
                        }
                        if (ticksToNext != null)
                        {
                            int value = (int)Math.Min(ticksToNext.Value / 10000, int.MaxValue);

                            if (millisecondsTillNextTaskDue == null || millisecondsTillNextTaskDue > value)
                            {
                                millisecondsTillNextTaskDue = value;
                            }
                        }
                        else
                        {
                            tasks.RemoveAt(i);
                        }
                    }

                    if (tasks.Count == 0)
                    {
                        taskThread = null;
                        quit = true;
                    }
                }

                lastTickCount = currentTickCount;
                lastDateTime = currentDateTime;

                foreach (ScheduledTask task in tasksDue)
                {
                    task.OnTaskDue();
                }

                if (quit)
                {
                    break;
                }

                int sleepFor;
                sleepFor = millisecondsTillNextTaskDue ?? int.MaxValue;
                sleepFor -= (int)(Schedule.RebootTickCount - timeFrame.ToTicks);
                sleepFor = Math.Max(sleepFor, MinResolution);

                sleepFor = Math.Min(sleepFor, MaxResolution);
                
                handle.WaitOne(sleepFor);
            }
        }

        protected virtual void OnTaskDue()
        {
            TaskDueHandler handler = this.TaskDue;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// Disposing a ScheduledTask will stop its execution.
        /// </summary>
        public void Dispose()
        {
            lock (tasksLock)
            {
                if (tasks.Remove(this))
                {
                    handle.Set(); // break the sleep loop
                }
            }

            GC.SuppressFinalize(this);
        }
    }

    public sealed class ScheduledTask<TaskType> : ScheduledTask
    {
        /// <summary>
        /// Occurs when the scheduler needs to execute the task.
        /// </summary>
        public new event TaskDueHandler<TaskType> TaskDue;

        /// <summary>
        /// Instantiates a new instance of ScheduledTask.
        /// </summary>
        /// <param name="schedule">A Schedule that defines when the task is executed.</param>
        public ScheduledTask(TaskType task, Schedule schedule, TaskDueHandler<TaskType> handler)
        {
            this.Task = task;
            this.TaskDue += handler;
            Construct(schedule);
        }

        /// <summary>
        /// Gets the task that should be executed.
        /// </summary>
        public TaskType Task { get; private set; }

        /// <summary>
        /// Calls the TaskDue event.
        /// </summary>
        protected override void OnTaskDue()
        {
            TaskDueHandler<TaskType> handler = this.TaskDue;
            if (handler != null)
            {
                handler(this);
            }
        }
    }
}
