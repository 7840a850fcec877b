using System;

namespace VELRENIA.Scheduling
{
    internal sealed class TimeFrame
    {
        internal TimeFrame(long fromTicks, DateTime fromDateTime, long toTicks, DateTime toDateTime)
        {
            FromTicks = fromTicks;
            ToTicks = toTicks;
            FromDateTime = fromDateTime;
            ToDateTime = toDateTime;
        }

        internal long FromTicks { get; private set; }
        internal long ToTicks { get; private set; }
        internal DateTime FromDateTime { get; private set; }
        internal DateTime ToDateTime { get; private set; }
    }
}
