/*
 * Read-only view of a time window: an optional date range, an optional daily time range and a set
 * of active weekdays, plus two activity checks that implementers supply.
 */
using System;

namespace DataClassifications.Period
{
    public interface IPeriod
    {
        Int32? internalPeriodId { get; }

        DateTime? FromDateTime { get; }

        DateTime? UntilDateTime { get; }

        TimeSpan? FromTimeOfDay { get; }

        TimeSpan? UntilTimeOfDay { get; }

        ActiveDays? Days { get; }

        Boolean IsActive();

        Boolean LastMomentMeasurementActive();
    }
}
