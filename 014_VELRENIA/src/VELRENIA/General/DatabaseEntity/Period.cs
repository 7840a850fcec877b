/*
 * Date-and-weekday window held twice: as upper-case column properties, and as nullable typed
 * properties with an ActiveDays value. GetDefaultPeriod fills only the column set, so the nullable
 * properties stay null and Days keeps its default.
 */
using System;

namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// The Period class and datasource for an Period.<br/>
    /// This a text based database entity class.
    /// </summary>
    public class Period
    {
		public int INTERNALID { get; set; }
		public string PERIODID { get; set; }
		public DateTime STARTDATETIME { get; set; }
		public DateTime ENDDATETIME { get; set; }
		public string ACTIVEMONDAY { get; set; }
		public string ACTIVETUESDAY { get; set; }
		public string ACTIVEWEDNESDAY { get; set; }
		public string ACTIVETHURSDAY { get; set; }
		public string ACTIVEFRIDAY { get; set; }
		public string ACTIVESATURDAY { get; set; }
		public string ACTIVESUNDAY { get; set; }
		public DateTime ACTIVESTARTTIME { get; set; }
		public DateTime ACTIVEENDTIME { get; set; }
		public string RECORDSTATUS { get; set; }
		public DateTime RECORDDATETIME { get; set; }
		public int SYNCHRONIZEID { get; set; }

		public int? internalPeriodId { get; set; }
		public DateTime? FromDateTime { get; set; }
		public DateTime? UntilDateTime { get; set; }
		public TimeSpan? FromTimeOfDay { get; set; }
		public TimeSpan? UntilTimeOfDay { get; set; }
		public DataClassifications.Period.ActiveDays Days { get; set; }

        /// <summary>
        /// Returns a new period running from 2001-01-01 to 2999-01-01, with all seven day flags set
        /// to "T" and RECORDSTATUS set to "A". Its active times run from 2001-01-01 00:00 to
        /// 2999-01-01 23:59. Each call gets a fresh GUID as PERIODID. INTERNALID and SYNCHRONIZEID
        /// stay 0, and RECORDDATETIME stays DateTime.MinValue.
        /// </summary>
        public static Period GetDefaultPeriod()
        {
            Period period = new Period();

            period.PERIODID = Guid.NewGuid().ToString();
            period.STARTDATETIME = Convert.ToDateTime("2001-1-1");
            period.ENDDATETIME = Convert.ToDateTime("2999-1-1");
            period.ACTIVEMONDAY = "T";
            period.ACTIVETUESDAY = "T";
            period.ACTIVEWEDNESDAY = "T";
            period.ACTIVETHURSDAY = "T";
            period.ACTIVEFRIDAY = "T";
            period.ACTIVESATURDAY = "T";
            period.ACTIVESUNDAY = "T";
            period.ACTIVEENDTIME = Convert.ToDateTime("2999-01-01 23:59");
            period.ACTIVESTARTTIME = Convert.ToDateTime("2001-01-01");
            period.RECORDSTATUS = "A";

            return period;
        }
    }
}
