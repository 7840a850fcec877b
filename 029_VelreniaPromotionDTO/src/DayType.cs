/*
 * Weekday bit flags that can be combined, for example Monday | Friday = 34; All (127) sets all
 * seven day bits.
 */
namespace Velrenia.Promotion.DTO
{
    using System;

    [Flags]
    public enum DayType
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        TuesDay = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        All = 127
    }
}
