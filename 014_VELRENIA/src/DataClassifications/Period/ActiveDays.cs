/*
 * Flags enum that gives each weekday its own bit, so day sets combine with |. Weekdays, Weekend
 * and EveryDay are unions of day bits, and Always also sets bit 128.
 */
using System;
using System.Xml.Serialization;

namespace DataClassifications.Period
{
    [Flags]
    public enum ActiveDays
    {
        Monday = 1,
        Tuesday = 2,
        [XmlEnum("WednesDay")]
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64,
        Weekdays = 31,
        Weekend = 96,
        EveryDay = 127,
        Always = 255,
        None = 0,
    }
}
