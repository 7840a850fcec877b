/*
 * XML-mapped price whose validity period is held as plain strings: dates, times and one flag per
 * weekday. GetPeriod parses those strings into a Period object, and SetPeriod formats a Period
 * back into them, so together they bridge the serialized form and period logic. PeriodInternalId
 * passes only one way, into the Period through GetPeriod, and is never written to XML.
 */
using System;
using System.Web;
using System.Xml.Serialization;

using DataClassifications.Period;

namespace VELRENIA.General.DatabaseEntity.DefaultItemSerializer
{
    public class SerializablePrice
    {
        #region Fields
        [XmlElement("type")]
        public string PriceType { get; set; }

        [XmlElement("value")]
        public Int32 centValue { get; set; }

        [XmlElement("currency")]
        public string Currency { get; set; }
        #endregion

        #region TimeProperties
        [XmlElement("itempriceid")]
        public string ItemPriceId { get; set; }

        [XmlElement("startdate")]
        public string StartDate { get; set; }

        [XmlElement("enddate")]
        public string EndDate { get; set; }

        [XmlElement("starttime")]
        public string StartTime { get; set; }

        [XmlElement("endtime")]
        public string EndTime { get; set; }

        [XmlElement("activemon")]
        public string ActiveMon { get; set; }

        [XmlElement("activetue")]
        public string ActiveTue { get; set; }

        [XmlElement("activewed")]
        public string ActiveWed { get; set; }

        [XmlElement("activethu")]
        public string ActiveThu { get; set; }

        [XmlElement("activefri")]
        public string ActiveFri { get; set; }

        [XmlElement("activesat")]
        public string ActiveSat { get; set; }

        [XmlElement("activesun")]
        public string ActiveSun { get; set; }

        /// <summary>
        /// Excluded from XML, so it must be set in code before GetPeriod copies it into
        /// internalPeriodId.
        /// </summary>
        [XmlIgnore]
        public Int32 PeriodInternalId { get; set; }

        public Period GetPeriod()
        {
            var period = new Period();

            if (!String.IsNullOrEmpty(StartDate))
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // text it can't read; an empty or null string leaves this bound unset.
                period.FromDateTime = Convert.ToDateTime(StartDate);
            }

            if (!String.IsNullOrEmpty(EndDate))
            {
                period.UntilDateTime = Convert.ToDateTime(EndDate);
            }

            if (!String.IsNullOrEmpty(StartTime))
            {
                // Only the time part is kept: "14:30" parses to today's date at 14:30 and yields
                // 14:30:00.
                period.FromTimeOfDay = Convert.ToDateTime(StartTime).TimeOfDay;
            }

            if (!String.IsNullOrEmpty(EndTime))
            {
                period.UntilTimeOfDay = Convert.ToDateTime(EndTime).TimeOfDay;
            }

            // A day counts as active when its field is empty or "T" in any case. Any other text,
            // such as "F", leaves its bit out, so a price with no day fields gets all seven day
            // bits ORed into Days.
            if (String.IsNullOrEmpty(ActiveMon) || ActiveMon.Equals("T", StringComparison.OrdinalIgnoreCase))
            {
                period.Days = period.Days | ActiveDays.Monday;
            }

            if (String.IsNullOrEmpty(ActiveTue) || ActiveTue.Equals("T", StringComparison.OrdinalIgnoreCase))
            {
                period.Days = period.Days | ActiveDays.Tuesday;
            }

            if (String.IsNullOrEmpty(ActiveWed) || ActiveWed.Equals("T", StringComparison.OrdinalIgnoreCase))
            {
                period.Days = period.Days | ActiveDays.Wednesday;
            }

            if (String.IsNullOrEmpty(ActiveThu) || ActiveThu.Equals("T", StringComparison.OrdinalIgnoreCase))
            {
                period.Days = period.Days | ActiveDays.Thursday;
            }

            if (String.IsNullOrEmpty(ActiveFri) || ActiveFri.Equals("T", StringComparison.OrdinalIgnoreCase))
            {
                period.Days = period.Days | ActiveDays.Friday;
            }

            if (String.IsNullOrEmpty(ActiveSat) || ActiveSat.Equals("T", StringComparison.OrdinalIgnoreCase))
            {
                period.Days = period.Days | ActiveDays.Saturday;
            }

            if (String.IsNullOrEmpty(ActiveSun) || ActiveSun.Equals("T", StringComparison.OrdinalIgnoreCase))
            {
                period.Days = period.Days | ActiveDays.Sunday;
            }

            period.internalPeriodId = this.PeriodInternalId;

            return period;
        }
        #endregion

        public void SetPeriod(Period PricePeriod)
        {
            // Dates and times are written only when present, so fields already set on this object
            // keep their old values when the period lacks that value.
            if (PricePeriod.FromDateTime.HasValue)
            {
                this.StartDate = PricePeriod.FromDateTime.Value.ToString("yyyy-MM-dd");
            }

            if (PricePeriod.UntilDateTime.HasValue)
            {
                this.EndDate = PricePeriod.UntilDateTime.Value.ToString("yyyy-MM-dd");
            }

            if (PricePeriod.FromTimeOfDay.HasValue)
            {
                // new DateTime(ticks) places the time on 0001-01-01 so that HH:mm can format it.
                // Seconds are dropped, so 08:15:30 becomes "08:15", and a span of a day or more
                // shows only its hour within the day.
                this.StartTime = (new DateTime(PricePeriod.FromTimeOfDay.Value.Ticks)).ToString("HH:mm");
            }

            if (PricePeriod.UntilTimeOfDay.HasValue)
            {
                this.EndTime = (new DateTime(PricePeriod.UntilTimeOfDay.Value.Ticks)).ToString("HH:mm");
            }

            // Every day is written explicitly as "T" or "F", unlike the optional dates above, and
            // GetPeriod reads both values back the same way.
            this.ActiveMon = ((PricePeriod.Days & ActiveDays.Monday) == 0 ? "F" : "T");
            this.ActiveTue = ((PricePeriod.Days & ActiveDays.Tuesday) == 0 ? "F" : "T");
            this.ActiveWed = ((PricePeriod.Days & ActiveDays.Wednesday) == 0 ? "F" : "T");
            this.ActiveThu = ((PricePeriod.Days & ActiveDays.Thursday) == 0 ? "F" : "T");
            this.ActiveFri = ((PricePeriod.Days & ActiveDays.Friday) == 0 ? "F" : "T");
            this.ActiveSat = ((PricePeriod.Days & ActiveDays.Saturday) == 0 ? "F" : "T");
            this.ActiveSun = ((PricePeriod.Days & ActiveDays.Sunday) == 0 ? "F" : "T");
        }
    }
}
