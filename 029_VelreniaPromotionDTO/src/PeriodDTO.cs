/*
 * Holds a period whose dates and times are unparsed strings, plus a DayType flags mask, serialized
 * as the XML type Period.
 */
namespace Velrenia.Promotion.DTO
{
    using System.Xml.Serialization;

    [XmlType("Period", Namespace = "")]
    public class PeriodDTO
    {
        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        /// <summary>
        /// Defaults to None (0) unless set.
        /// </summary>
        public DayType Days { get; set; }

        public PeriodDTO()
        {
        }
    }
}
