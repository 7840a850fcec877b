/*
 * Holds a promotion's active period: start and end date and time as plain strings, plus an active
 * flag for each weekday. Each ActiveOn property reads and writes FActive on one of seven day
 * objects that the days list also holds, so a value read from XML is visible through days.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class XMLPeriod
    {
        /// <summary>
        /// Listed Monday to Sunday, and each entry carries a three-letter day name in FName.
        /// Assigning a new list detaches it from the ActiveOn properties.
        /// </summary>
        [XmlIgnore]
        public List<XMLactiveday> days;

        [XmlIgnore]
        XMLactiveday monday = new XMLactiveday("mon");
        [XmlIgnore]
        XMLactiveday tuesday = new XMLactiveday("tue");
        [XmlIgnore]
        XMLactiveday wednesday = new XMLactiveday("wed");
        [XmlIgnore]
        XMLactiveday thursday = new XMLactiveday("thu");
        [XmlIgnore]
        XMLactiveday friday = new XMLactiveday("fri");
        [XmlIgnore]
        XMLactiveday saturday = new XMLactiveday("sat");
        [XmlIgnore]
        XMLactiveday sunday = new XMLactiveday("sun");

        public XMLPeriod()
        {
            days = new List<XMLactiveday>()
            {
                monday, tuesday, wednesday, thursday, friday, saturday, sunday
            };
        }

        /// <summary>
        /// No parsing happens here; the text is stored exactly as read.
        /// </summary>
        [XmlElement("startdate")]
        public string StartDate { get; set; }
        [XmlElement("starttime")]
        public string StartTime { get; set; }
        [XmlElement("enddate")]
        public string EndDate { get; set; }
        [XmlElement("endtime")]
        public string EndTime { get; set; }
        /// <summary>
        /// A null FActive, such as a day that was never set, leaves this element out of the XML.
        /// </summary>
        [XmlElement("activemon")]
        public string ActiveOnMonday { get => monday.FActive; set => monday.FActive = value; }
        [XmlElement("activetue")]
        public string ActiveOnTuesday { get => tuesday.FActive; set => tuesday.FActive = value; }
        [XmlElement("activewed")]
        public string ActiveOnWednesday { get => wednesday.FActive; set => wednesday.FActive = value; }
        [XmlElement("activethu")]
        public string ActiveOnThursday { get => thursday.FActive; set => thursday.FActive = value; }
        [XmlElement("activefri")]
        public string ActiveOnFriday { get => friday.FActive; set => friday.FActive = value; }
        [XmlElement("activesat")]
        public string ActiveOnSaturday { get => saturday.FActive; set => saturday.FActive = value; }
        [XmlElement("activesun")]
        public string ActiveOnSunday { get => sunday.FActive; set => sunday.FActive = value; }
    }
}
