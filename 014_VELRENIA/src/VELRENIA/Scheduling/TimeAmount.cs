using System;
using System.Text;

namespace VELRENIA.Scheduling
{
    public sealed class TimeAmount
    {
        // ticks per time unit
        private const        long TicksPerMillisecond = 10000L;
        private const        long TicksPerSecond      = 1000L * TicksPerMillisecond;
        private const        long TicksPerMinute      = 60L * TicksPerSecond;
        private const        long TicksPerHour        = 60L * TicksPerMinute;
        private const        long TicksPerDay         = 24L * TicksPerHour;
        private const        long TicksPerWeek        = 7L * TicksPerDay;
        private static readonly string[] singular     = new string[] { "millisecond", "second", "minute", "hour", "day", "week" };
        private static readonly string[] plural       = new string[] { "milliseconds", "seconds", "minutes", "hours", "days", "weeks" };
        private static readonly string[] acronyms     = new string[] { "ms", "s", "min", "h", "d", "w" };

        public TimeAmount(int value, TimeUnit timeUnit)
        {
            this.TimeUnit = timeUnit;
            this.Value    = value;            
            switch (timeUnit)
            {
                case TimeUnit.Milliseconds:
                default:
                    this.Ticks = value * TicksPerMillisecond;
                    break;

                case TimeUnit.Seconds:
                    this.Ticks = value * TicksPerSecond;
                    break;

                case TimeUnit.Minutes:
                    this.Ticks = value * TicksPerMinute;
                    break;

                case TimeUnit.Hours:
                    this.Ticks = value * TicksPerHour;
                    break;

                case TimeUnit.Days:
                    this.Ticks = value * TicksPerDay;
                    break;

                case TimeUnit.Weeks:
                    this.Ticks = value * TicksPerWeek;
                    break;
            }
        }

        public TimeUnit TimeUnit { get; private set; }
        public int Value { get; private set; }
        public double GetValue(TimeUnit timeUnit)
        {
            switch (timeUnit)
            {
                case TimeUnit.Milliseconds:
                default:
                    return ((double)this.Ticks / TicksPerMillisecond);

                case TimeUnit.Seconds:
                    return ((double)this.Ticks / TicksPerSecond);

                case TimeUnit.Minutes:
                    return ((double)this.Ticks / TicksPerMinute);

                case TimeUnit.Hours:
                    return ((double)this.Ticks / TicksPerHour);

                case TimeUnit.Days:
                    return ((double)this.Ticks / TicksPerDay);

                case TimeUnit.Weeks:
                    return ((double)this.Ticks / TicksPerWeek);
            }
        }
        internal long Ticks { get; private set; }

        internal void ToString(StringBuilder builder, bool allowTimeUnitOnly)
        {
            if (this.Value == 1)
            {
                if (allowTimeUnitOnly)
                {
                    builder.Append(TimeAmount.singular[(int)this.TimeUnit]);
                }
                else
                {
                    builder.Append(this.Value);
                    builder.Append(" ");
                    builder.Append(TimeAmount.singular[(int)this.TimeUnit]);
                }
            }
            else
            {
                builder.Append(this.Value);
                builder.Append(" ");
                builder.Append(TimeAmount.plural[(int)this.TimeUnit]);
            }
        }

        public static implicit operator TimeAmount(string value)
        {
            return Parse(value, TimeUnit.Unknown);
        }

        public static TimeAmount Parse(string str, TimeUnit defaultTimeUnit)
        {
            string[] parts = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            int index = 0;
            return Parse(parts, defaultTimeUnit, ref index);
        }

        internal static TimeAmount Parse(string[] parts, TimeUnit defaultTimeUnit, ref int index)
        {
            if (index >= parts.Length)
            {
                throw new FormatException("TimeAmount expected");
            }

            string part = parts[index];
            index++;

            if (part.Length == 0)
            {
                throw new FormatException("TimeAmount expected");
            }

            if (!Char.IsNumber(part[0]))
            {
                return new TimeAmount(1, ParseTimeUnit(part));
            }

            for (int i = 1; i < part.Length; i++)
            {
                if (!Char.IsNumber(part[i]))
                {
                    return new TimeAmount(int.Parse(part.Substring(0, i)), ParseTimeUnit(part.Substring(i)));
                }
            }

            if (index >= parts.Length)
            {
                if (defaultTimeUnit == TimeUnit.Unknown)
                {
                    throw new FormatException("Invalid TimeAmount: '" + part + "', missing TimeUnit specifier (milliseconds, seconds, minutes)");
                }
                else
                {
                    return new TimeAmount(int.Parse(part), defaultTimeUnit);
                }
            }

            string unit = parts[index];
            index++;
            return new TimeAmount(int.Parse(part), ParseTimeUnit(unit));
        }

        private static TimeUnit ParseTimeUnit(string value)
        {
            for (int i = (int)TimeUnit.Milliseconds; i <= (int)TimeUnit.Weeks; i++)
            {
                if (value.Equals(singular[i], StringComparison.OrdinalIgnoreCase) ||
                    value.Equals(plural[i], StringComparison.OrdinalIgnoreCase) ||
                    value.Equals(acronyms[i], StringComparison.OrdinalIgnoreCase))
                {
                    return (TimeUnit)i;
                }
            }
            throw new FormatException("Unknown TimeUnit: '" + value + "'");
        }
    }
}
