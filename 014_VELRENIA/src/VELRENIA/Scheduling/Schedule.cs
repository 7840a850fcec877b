using System;
using System.Text;

namespace VELRENIA.Scheduling
{
    /// <summary>
    /// Represents a schedule.
    /// </summary>
    public sealed class Schedule
    {
        private static bool tickCountWasNegative = Environment.TickCount < 0;
        private static uint rollOverCount       = 0;
        private static readonly object tickLock = new object();

        private TimeAmount start;
        private DateTime?  startDateTime;
        private TimeAmount interval;
        private TimeAmount duration;
        private DateTime?  endDateTime;
        private bool       initialized;
        private long?      startRebootTicks;

        private Schedule(DateTime? startDateTime, TimeAmount start, TimeAmount interval, DateTime? endDateTime, TimeAmount duration)
        {
            this.startDateTime = startDateTime;
            this.start         = start;
            this.interval      = interval;
            this.endDateTime   = endDateTime;
            this.duration      = duration;
        }

        internal void Initialize()
        {
            if (!this.initialized)
            {
                if (this.start != null)
                {                    
                    // We do not have a fixed date to start this task. The start time is based on the reboot time,
                    // which guarantees that we can reliably calculate when to execute the task, even if
                    // the user changes the system clock.
                    this.startRebootTicks = Schedule.RebootTickCount + this.start.Ticks;
                }
                else if (!this.startDateTime.HasValue)
                {
                    // If no start is specified, the first occurrence is one interval from now.
                    this.startRebootTicks = Schedule.RebootTickCount + this.interval.Ticks;
                }

                this.initialized = true;
            }
        }

        internal int CountOccurrencesBetween(TimeFrame timeFrame, bool maxOneOccurrence, out long? ticksUntilNextOccurrence)
        {
            long fromTicks;
            long toTicks;

            // Pick the better suited timeFrame
            if (this.startDateTime != null)
            {
                fromTicks = timeFrame.FromDateTime.Ticks;
                toTicks   = timeFrame.ToDateTime.Ticks;
            }
            else
            {
                fromTicks = timeFrame.FromTicks;
                toTicks   = timeFrame.ToTicks;
            }

            long startTicks = this.startDateTime != null ? this.startDateTime.Value.Ticks : this.startRebootTicks.Value;
            long? endTicks = null;

            if (this.endDateTime != null)
            {
                endTicks = this.startDateTime != null
                    ? this.endDateTime.Value.Ticks
                    : this.endDateTime.Value.Ticks - timeFrame.ToDateTime.Ticks + timeFrame.ToTicks;
            }
            else if (this.duration != null)
            {
                endTicks = startTicks + this.duration.Ticks;
            }

            if (startTicks > toTicks)
            {
                ticksUntilNextOccurrence = startTicks - toTicks;
                return 0;
            }
            if (endTicks != null && endTicks.Value < fromTicks)
            {
                ticksUntilNextOccurrence = null;
                return 0;
            }
            
            if (this.interval == null || this.interval.Value == 0)
            {
                // no interval specified, so there is no next occurrence
                ticksUntilNextOccurrence = null;

                // now determine if we actually need to execute any task now.
                return startTicks >= fromTicks ? 1 : 0;
            }
            else
            {
                // interval value specified
                if (fromTicks < startTicks)
                {
                    fromTicks = startTicks;
                }
                if (endTicks != null && toTicks > endTicks)
                {
                    toTicks = endTicks.Value;
                }

                long ticksOfLastOccurrence = toTicks - startTicks - (toTicks - startTicks) % this.interval.Ticks + startTicks;
                long ticksOfNextOccurrence = ticksOfLastOccurrence + this.interval.Ticks;
                if (endTicks != null && ticksOfNextOccurrence > endTicks.Value)
                {
                    ticksUntilNextOccurrence = null;
                }
                else
                {
                    ticksUntilNextOccurrence = ticksOfNextOccurrence - toTicks;
                }

                // Now determine number of missing events.
                int count = 0;
                if (maxOneOccurrence)
                {
                    if (ticksOfLastOccurrence >= fromTicks)
                    {
                        count = 1; // count = 1 because catching up is disabled.
                    }
                }
                else
                {                    
                    while (ticksOfLastOccurrence >= fromTicks)
                    {
                        count++;
                        ticksOfLastOccurrence -= this.interval.Ticks;
                    }
                }

                return count;
            }
        }

        #region Factory Methods

        /// <summary>
        /// Creates a schedule that occurs at the date/time specified.
        /// </summary>
        /// <param name="at">The date/time at which the schedule occurs.</param>
        /// <returns>Returns a schedule that occurs at the date/time specified.</returns>
        /// <example>
        /// The following example creates a schedule to run at 2008-01-01 00:00:00.
        /// <code>
        /// Schedule.At(new DateTime(2008, 01, 01));
        /// </code>
        /// </example>
		public static Schedule At(DateTime at)
		{
			return new Schedule(at, null, null, null, null);
		}

        /// <summary>
        /// Creates a schedule at a date/time and with a specified interval.
        /// </summary>
        /// <param name="at"></param>
        /// <param name="interval"></param>
        /// <returns>Returns a schedule at a date/time and with a specified interval.</returns>
        /// <example>
        /// The following example creates a schedule that runs at 2008-01-01 00:00:00 and runs  every 10th second forever.
        /// <code>
        /// Schedule.At(new DateTime(2008, 01, 01), "10 seconds");
        /// </code>
        /// </example>
        public static Schedule At(DateTime at, TimeAmount interval)
        {
            return new Schedule(at, null, interval, null, null);
        }

        /// <summary>
        /// Creates a schedule that runs at a specified date and time and then every xxx timeunits until an end date/time.
        /// </summary>
        /// <param name="at"></param>
        /// <param name="interval"></param>
        /// <param name="until"></param>
        /// <returns>Returns a schedule that runs at a date/time, then at an specified interval until a stop date/time.</returns>
        public static Schedule At(DateTime at, TimeAmount interval, DateTime until)
        {
            return new Schedule(at, null, interval, until, null);
        }


        /// <summary>
        /// Creates a schedule that runs at a specified date and time, then at an interval for a duration.
        /// </summary>
        /// <param name="at"></param>
        /// <param name="interval"></param>
        /// <param name="duration"></param>
        /// <returns>Returns a schedule that runs at a date/time, then at an specified interval for a specified duration.</returns>
        public static Schedule At(DateTime at, TimeAmount interval, TimeAmount duration)
        {
            return new Schedule(at, null, interval, null, duration);
        }

        /// <summary>
        /// Creates a schedule that runs after a delay.
        /// </summary>
        /// <param name="start"></param>
        /// <returns>Returns a schedule that runs after a delay.</returns>
        public static Schedule In(TimeAmount start)
        {
            return new Schedule(null, start, null, null, null);
        }

        public static Schedule In(int start, TimeUnit startTimeUnit)
        {
            return new Schedule(null, new TimeAmount(start, startTimeUnit), null, null, null);
        }

        /// <summary>
        /// Creates a schedule that runs forever after a delay, with an interval between runs.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="interval"></param>
        /// <returns>Returns a schedule that runs forever after a delay, with an interval between runs.</returns>
        public static Schedule In(TimeAmount start, TimeAmount interval)
        {
            return new Schedule(null, start, interval, null, null);
        }

        /// <summary>
        /// Creates a schedule that runs untrill a specified date with an delay and an interval.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="interval"></param>
        /// <param name="until"></param>
        /// <returns>Returns a schedule that runs untrill a specified date with an delay and an interval.</returns>
        public static Schedule In(TimeAmount start, TimeAmount interval, DateTime until)
        {
            return new Schedule(null, start, interval, until, null);
        }

        /// <summary>
        /// Creates a schedule that runs with a delay, then at an interval for a duration.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="interval"></param>
        /// <param name="duration"></param>
        /// <returns>Returns creates a schedule that runs with a delay, then at an interval for a duration.</returns>
        public static Schedule In(TimeAmount start, TimeAmount interval, TimeAmount duration)
        {
            return new Schedule(null, start, interval, null, duration);
        }

        /// <summary>
        /// Creates a schedule that runs at an interval forever.
        /// </summary>
        /// <param name="interval"></param>
        /// <returns>Returns creates a schedule that runs at an interval forever.</returns>
        public static Schedule Every(TimeAmount interval)
        {
            return new Schedule(null, null, interval, null, null);
        }

        /// <summary>
        /// Creates a schedule that runs at an interval forever.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="timeUnit"></param>
        /// <returns>Returns creates a schedule that runs at an interval forever.</returns>
        public static Schedule Every(int value, TimeUnit timeUnit)
        {
            return new Schedule(null, null, new TimeAmount(value, timeUnit), null, null);
        }

        /// <summary>
        /// Creates a schedule that runs at an interval until a specific date/time has passed.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="until"></param>
        /// <returns>Returns creates a schedule that runs at an interval until a specific date/time has passed.</returns>
        public static Schedule Every(TimeAmount interval, DateTime until)
        {
            return new Schedule(null, null, interval, until, null);
        }

        /// <summary>
        /// Creates a schedule that runs at an interval for a specified duration.
        /// </summary>
        /// <param name="interval"></param>
        /// <param name="duration"></param>
        /// <returns>Returns creates a schedule that runs at an interval for a specified duration.</returns>
        public static Schedule Every(TimeAmount interval, TimeAmount duration)
        {
            return new Schedule(null, null, interval, null, duration);
        }

        #endregion

        /// <summary>
        /// Returns the number of "timeUnit"s since startup.
        /// </summary>
        /// <param name="timeUnit"></param>
        /// <returns></returns>
        public static long GetTimeSinceReboot(TimeUnit timeUnit)
        {
            long value = Schedule.RebootTickCount / TimeSpan.TicksPerMillisecond;
            switch (timeUnit)
            {
                case TimeUnit.Milliseconds:
                    return value;

                case TimeUnit.Seconds:
                    return value / 1000L;

                case TimeUnit.Minutes:
                    return value / (1000L * 60);

                case TimeUnit.Hours:
                    return value / (1000L * 60 * 60);

                case TimeUnit.Days:
                    return value / (1000L * 60 * 60 * 24);

                case TimeUnit.Weeks:
                default:
                    return value / (1000L * 60 * 60 * 24 * 7);
            }
        }

		/// <summary>
        /// Returns the "accumulated" ticks since last start of OS in a thread safe way.
        /// </summary>
        internal static long RebootTickCount
        {
            get
            {
                lock (tickLock)
                {
                    int tickCount = System.Environment.TickCount;

                    if (tickCount < 0)
                    {
                        tickCountWasNegative = true;
                    }
                    else if (tickCountWasNegative)
                    {
                        tickCountWasNegative = false;
                        rollOverCount++;
                    }

                    // note that TickCount has millisecond precision, so we need to convert to ticks.
                    return ((uint)tickCount + 4294967296L * rollOverCount) * 10000L;
                }
            }
        }

        public static implicit operator Schedule(string schedule)
        {
            string[] parts = schedule.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            
            int index = 0;
            DateTime? at = null;
            TimeAmount start = null;
            TimeAmount interval = null;
            DateTime? until = null;
            TimeAmount at_forXXX = null;

            while (index < parts.Length)
            {
                string part = parts[index].ToLower();
                index++;

                switch (part)
                {
                    case "from":
                    case "at":
                        at = ParseDateTime(parts, ref index);
                        break;
                    case "in":
                        start = TimeAmount.Parse(parts, TimeUnit.Unknown, ref index);
                        break;
                    case "every":
                        interval = TimeAmount.Parse(parts, TimeUnit.Unknown, ref index);
                        break;
                    case "until":
                    case "to":
                        until = ParseDateTime(parts, ref index);
                        break;
                    case "for":
                        at_forXXX = TimeAmount.Parse(parts, TimeUnit.Unknown, ref index);
                        break;
                }
            }

            return new Schedule(at, start, interval, until, at_forXXX);
        }

        public static implicit operator string(Schedule schedule)
        {
            return schedule.ToString();
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            if (this.startDateTime != null)
            {
                if (this.interval != null && this.interval.Value != 0)
                {
                    builder.Append("From ");
                }
                else
                {
                    builder.Append("At ");
                }
                builder.Append(this.startDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (this.start != null)
            {
                builder.Append("In ");
                this.start.ToString(builder, false); // disallow 'In weeks', but 'In 5 weeks'
            }

            if (this.interval != null && this.interval.Value != 0)
            {
                if (builder.Length == 0)
                {
                    builder.Append("Every ");
                }
                else
                {
                    builder.Append(" every ");
                }
                this.interval.ToString(builder, true); // allow 'every second', instead of 'every 1 seconds'
            }

            if (this.endDateTime != null)
            {
                builder.Append(" until ");
                builder.Append(this.endDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else if (this.duration != null)
            {
                builder.Append(" for ");
                this.duration.ToString(builder, false); // disallow 'for weeks', but 'for 5 weeks'
            }

            return builder.ToString();
        }
        
        static private DateTime ParseDateTime(string[] parts, ref int index)
        {
            if (index >= parts.Length)
            {
                throw new FormatException("Date or time expected");
            }
            
            DateTime date;
            string   part = parts[index++];
            if (TryParseExact(part, "yyyy-MM-dd", out date))
            {
                DateTime time;
                
                if (index < parts.Length)
                {
                    string part2 = parts[index];
                    
                    // try to parse date with seconds after time
                    if (TryParseExact(part2, "H:mm:ss", out time))
                    {                        
                        index++;
                        return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
                    }

                    // try to parse date with minutes after time
                    if (TryParseExact(part2, "H:mm", out time))
                    {
                        index++;
                        return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0);
                    }
                }
                
                // use zero time
                return new DateTime(date.Year, date.Month, date.Day);
            }
            else
            {
                DateTime time;

                string part2 = part;

                // try to parse only a time
                if (TryParseExact(part2, "H:mm:ss", out time))
                {
                    return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, time.Hour, time.Minute, time.Second);
                }

                // try to parse only a time
                if (TryParseExact(part2, "H:mm", out time))
                {
                    return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, time.Hour, time.Minute, 0);
                }
                throw new FormatException("Invalid date or time format: '" + part2 + "'");
            }
        }

        private static bool TryParseExact(string input, string format, out DateTime datetime)
        {
            return DateTime.TryParseExact(input, format, null, System.Globalization.DateTimeStyles.AssumeLocal, out datetime);
        }
    }
}
