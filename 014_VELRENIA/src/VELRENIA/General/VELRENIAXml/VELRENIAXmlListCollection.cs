/*
 * Defines the XML data model of customer lists: a collection of CustomerListObject lists, each
 * holding ListContent items made of ContentPart entries, with a ListPeriod deciding when a list or
 * item applies. The collection is read from a file or byte array with a shared XmlSerializer and
 * written back to bytes. InternalListCollection converts it into its runtime form.
 * ContentMatchTypeExtensions maps match types to two-letter codes and back. Several members are
 * XmlIgnore or DataMember only, so what an XML round trip keeps differs from what data-contract
 * serialization keeps.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;

namespace VELRENIA.General.VELRENIAXml
{
    /// <summary>
    /// This object defenition defines a collection of customer lists.
    /// </summary>
    [System.Xml.Serialization.XmlRoot]
    public class VELRENIAXmlListCollection
    {
        /// <summary>
        /// Creates an empty collection
        /// </summary>
        public VELRENIAXmlListCollection() 
        {
            // The List property has no setter, so deserialization adds to this instance.
            FList = new List<CustomerListObject>();
        }

        /// <summary>
        /// Creates a new collection based on a List of CustomerListObjects
        /// </summary>
        /// <param name="nList"></param>
        public VELRENIAXmlListCollection(List<CustomerListObject> nList)
        {
            // Stores the caller's list instance itself, so later changes to that list show in this
            // collection. A null argument is accepted as is.
            FList = nList;
        }

        private List<CustomerListObject> FList;
        private static XmlSerializer lSerializer = new XmlSerializer(typeof(VELRENIAXmlListCollection));
        private static TextReader ltextReader;

        public static VELRENIAXmlListCollection ConvertByteStreamToObject(byte[] nStream)
        {
            using (MemoryStream regstream = new MemoryStream(nStream))
            using (XmlTextReader reader = new XmlTextReader(regstream))
            {
                // Turns off resolution of external resources referenced in the XML. Exceptions
                // from malformed data reach the caller.
                reader.XmlResolver = null;
                return (VELRENIAXmlListCollection)lSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Contains all lists in this collection
        /// </summary>
        [XmlElement("List")]
        public List<CustomerListObject> List { get { return FList; } }

        /// <summary>
        /// Serialize a VELRENIAXmlListCollection to a MemoryStream
        /// </summary>
        /// <returns>
        /// Serialized MemoryStream of VELRENIAXmlListCollection
        /// </returns>
        public byte[] GetByteStream()
        {
            byte[] buffer;
            using (MemoryStream regstream = new MemoryStream())
            {
                // Serializes into memory, rewinds the stream, then copies exactly Length bytes
                // into the returned array.
                lSerializer.Serialize(regstream, this);

                buffer = new byte[regstream.Length];
                regstream.Seek(0, System.IO.SeekOrigin.Begin);
                regstream.Read(buffer, 0, (int)regstream.Length);
            }
            return buffer;
        }

        /// <summary>
        /// Filters by each list's own period only; content periods and Active flags are not
        /// checked.
        /// </summary>
        public List<CustomerListObject> GetActiveLists()
        {
            List<CustomerListObject> rl = new List<CustomerListObject>();
            foreach (CustomerListObject lco in FList)
            {
                if (lco.Period.IsActive())
                {
                    rl.Add(lco);
                }
            }
            return rl;
        }
        /// <summary>
        /// Returns every content item of every list, with no period or Active check.
        /// </summary>
        public List<ListContent> GetAllListContent()
        {
            List<ListContent> rl = new List<ListContent>();
            foreach (CustomerListObject lco in FList)
            {
                rl.AddRange(lco.Content);
            }
            return rl;
        }

        /// <summary>
        /// Read a XML file from the HD and deserialize it
        /// </summary>
        /// <param name="nPath">
        /// The full path of the XMLfile including the name of the file
        /// </param>
        /// <returns>
        /// an instance of VELRENIAXmlListCollection
        /// </returns>
        public static VELRENIAXmlListCollection ReadXMLFile(string nPath)
        {
            try
            {
                // The local reader shadows the static field of the same name, which this method
                // leaves unset. Any exception, a missing file included, is rethrown to the caller.
                // InternalListCollection.ReadXMLFile is where such errors get logged.
                TextReader ltextReader = new StreamReader(nPath);
                using (ltextReader)
                {
                    return (VELRENIAXmlListCollection)lSerializer.Deserialize(ltextReader);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// A data contract is opt-in: only DataMember properties take part in data-contract
    /// serialization. The public Period field therefore travels in XML but not through that
    /// serializer.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class CustomerListObject
    {
        private int FListId;
        private DateTime FCreateDate;
        private string FName;
        private string FIdentification;
        private List<ListContent> FContent;
        public ListPeriod Period;

        public CustomerListObject() 
        {
            FContent = new List<ListContent>();
            Period = new ListPeriod();
            // Cardnumbers and Stores are XmlIgnore, so after XML deserialization they are the
            // empty lists created here.
            Cardnumbers = new List<string>();
            Stores = new List<string>();
        }

        public CustomerListObject(Int32 nListId, DateTime nCreateDate, string nName, string nId, ListPeriod nPeriod)
        {
            FListId = nListId;
            FCreateDate = nCreateDate;
            FName = nName;
            FIdentification = nId;
            FContent = new List<ListContent>();
            Period = nPeriod;
            Cardnumbers = new List<string>();
            Stores = new List<string>();
        }

        [System.Xml.Serialization.XmlElement("ListId")]
        [DataMember]
        public Int32 ListId
        {
            get { return FListId; }
            set { FListId = value; }
        }
        [System.Xml.Serialization.XmlElement("ListName")]
        [DataMember]
        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }
        [System.Xml.Serialization.XmlElement("Identification")]
        [DataMember]
        public string Identification
        {
            get { return FIdentification; }
            set { FIdentification = value; }
        }
        /// <summary>
        /// XmlElement on a list writes each item as its own ListsContents element directly under
        /// the list, with no wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ListsContents")]
        [DataMember]
        public List<ListContent> Content
        {
            get { return FContent; }
            set {FContent = value; }
        }

        [System.Xml.Serialization.XmlElement("CreationDate")]
        [DataMember]
        public DateTime CreateDate
        {
            get { return FCreateDate; }
            set {FCreateDate = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public List<string> Cardnumbers { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public List<string> Stores { get; set; }

        public override string ToString()
        {
            // Judges only the date range and ignores time of day and weekdays. It reports Inactive
            // when the start date is after now or the end date is before today, giving output such
            // as the name, a tab, then "Active".
            return this.FName + "\t" + ((this.Period.StartDate > DateTime.Now) | (this.Period.EndDate < DateTime.Now.Date) ? "Inactive" : "Active");
        }

    }

    /// <summary>
    /// One content item in XML form. Its parts live in LanguageContent under the key "ALL", and
    /// only that entry is written to XML, through ContentPart. XmlSerializer ignores the other
    /// dictionaries, UsedByCardCounter and the Active flag.
    /// </summary>
    public class ListContent
    {
        public ListContent()
        {
            this.Period = new ListPeriod();
            // The "ALL" key has to exist before ContentPart is read, because its getter indexes
            // the dictionary directly.
            this.LanguageContent.Add("ALL", new List<ContentPart>());
        }

        public ListContent(Int32 contentid, Int32 counter, List<ContentPart> contenttype, ListPeriod period)
        {
            this.FContentID = contentid;
            this.FCounter = counter;
            this.LanguageContent.Add("ALL", contenttype);
            this.Period = period;
        }

        private bool FActive = true;
        private Int32 FContentID;
        private Int32 FCounter;
        /// <summary>
        /// Initialized at declaration so the constructors can add the "ALL" entry. Assigning
        /// LanguageContent a dictionary without that key makes the ContentPart getter throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<string, List<ContentPart>> FLanguageContent = new Dictionary<string, List<ContentPart>>();
        private Dictionary<int, List<ContentPart>> FContentPartExtra = new Dictionary<int, List<ContentPart>>();
        public ListPeriod Period;

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, int> UsedByCardCounter;

        [System.Xml.Serialization.XmlElement("ContentId")]
        public Int32 ContentId
        {
            get { return FContentID; }
            set { FContentID = value; }
        }
        [System.Xml.Serialization.XmlElement("Counter")]
        public Int32 Counter
        {
            get { return FCounter; }
            set { FCounter = value; }
        }


        [System.Xml.Serialization.XmlElement("ListsContent")]
        public List<ContentPart> ContentPart
        {
            get { return this.LanguageContent["ALL"]; }
            set { this.LanguageContent["ALL"] = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<ContentPart>> LanguageContent
        {
            get { return FLanguageContent; }
            set { FLanguageContent = value; }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<int, List<ContentPart>> ContentPartExtra
        {
            get { return FContentPartExtra; }
            set { FContentPartExtra = value; }
        }

        public List<string> GetContentOfType(ContentType gettype)
        {
            List<string> gotcontent = new List<string>();
            foreach (ContentPart cp in this.ContentPart)
            {
                if (cp.ContentType == gettype)
                {
                    gotcontent.Add(cp.Content);
                }
            }
            return gotcontent;
        }

        /// <summary>
        /// Returns the first matching part in list order, whereas InternalListContent's lookup
        /// returns the last of several parts sharing a type.
        /// </summary>
        public string GetFirstContentOfType(ContentType gettype)
        {
            foreach (ContentPart cp in this.ContentPart)
            {
                if (cp.ContentType == gettype)
                {
                    return cp.Content;
                }
            }
            return "";
        }

        [System.Xml.Serialization.XmlIgnore]
        public Boolean Active
        {
            get { return FActive; }
            set { FActive = value; }
        }

    }

    [System.Serializable]
    [DataContract]
    public class ContentPart
    {
        public ContentPart(ContentType type, string content)
        {
            FContentType = type;
            FContent = content;
            FMatchType = ContentMatchType.Equals;
        }

        public ContentPart(ContentType type, string content, Int32 PartID)
            : this(type, content)
        {
            FContentPartID = PartID;
            FMatchType = ContentMatchType.Equals;
        }

        public ContentPart(ContentType type, string content, Int32 PartID, ContentMatchType matchType)
            : this(type, content)
        {
            FContentPartID = PartID;
            FMatchType = matchType;
        }

        public ContentPart()
        {
            FContentType = ContentType.Text;
            FMatchType = ContentMatchType.Equals;
        }

        private string FContent;
        private ContentType FContentType;
        private Int32 FContentPartID;
        private ContentMatchType FMatchType;

        [System.Xml.Serialization.XmlElement("Content")]
        [DataMember]
        public string Content
        {
            get { return FContent; }
            set { FContent = value; }
        }
        [System.Xml.Serialization.XmlElement("ContentType")]
        [DataMember]
        public ContentType ContentType
        {
            get { return FContentType; }
            set { FContentType = value; }
        }
        [System.Xml.Serialization.XmlElement("MatchType")]
        [DataMember]
        public ContentMatchType MatchType
        {
            get { return FMatchType; }
            set { FMatchType = value; }
        }
        /// <summary>
        /// Without an XmlElement attribute, XmlSerializer still writes this public read/write
        /// property under its own name.
        /// </summary>
        [DataMember]
        public Int32 ContentPartID
        {
            get { return FContentPartID; }
            set { FContentPartID = value; }
        }
    }

    public static class ContentMatchTypeExtensions
    {
        /// <summary>
        /// Produces two-letter codes for storage. Any value outside the five listed cases gives "".
        /// </summary>
        public static string AsString(this ContentMatchType matchType)
        {
            switch (matchType)
            {
                case ContentMatchType.Equals:
                    return "EQ";
                case ContentMatchType.GreaterThan:
                    return "GT";
                case ContentMatchType.LessThan:
                    return "LT";
                case ContentMatchType.NotEquals:
                    return "NE";
                case ContentMatchType.Like:
                    return "LK";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Matching is case-sensitive, and null, empty or unknown codes all fall back to Equals.
        /// For example, "gt" gives Equals, not GreaterThan.
        /// </summary>
        public static ContentMatchType AsContentMatchType(this string matchType)
        {
            if (!string.IsNullOrEmpty(matchType))
            {
                switch (matchType)
                {
                    case "EQ":
                        return ContentMatchType.Equals;
                    case "GT":
                        return ContentMatchType.GreaterThan;
                    case "LT":
                        return ContentMatchType.LessThan;
                    case "NE":
                        return ContentMatchType.NotEquals;
                    case "LK":
                        return ContentMatchType.Like;
                } 
            }
            return ContentMatchType.Equals;
        }

    }

    [System.Serializable]
    [DataContract]
    public class ListPeriod
    {
        public ListPeriod()
        {
        }

        public ListPeriod(Int32 activedays, DateTime StartDate, DateTime EndDate, DateTime StartTime, DateTime Endtime)
        {
            // The int is cast straight to the flags enum, so any bit pattern is accepted.
            Factivedays = (DataClassifications.Period.ActiveDays)activedays;
            FStartDate = StartDate;
            FEndDate = EndDate;
            FStartTime = StartTime;
            FEndTime = Endtime;
        }
        public ListPeriod(Int32 activedays, DateTime StartDate, DateTime EndDate, DateTime StartTime, DateTime Endtime, Int32 periodID) : this(activedays, StartDate, EndDate, StartTime, Endtime) 
        {
            FPeriodID = periodID;
        }

        private DataClassifications.Period.ActiveDays Factivedays;
        private DateTime FStartDate;
        private DateTime FEndDate;
        private DateTime FStartTime;
        private DateTime FEndTime;

        private Int32 FPeriodID;

        /// <summary>
        /// PeriodID is XmlIgnore, so it is 0 after XML deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Int32 PeriodID
        {
            get { return FPeriodID; }
            set { FPeriodID = value; }
        }

        [DataMember]
        public DataClassifications.Period.ActiveDays Activedays
        {
            get { return Factivedays; }
            set { Factivedays = value; }
        }
        [DataMember]
        public DateTime StartDate
        {
            // The getter truncates to the date, so serialized output carries no time part.
            // IsActive reads the private fields instead of these properties.
            get { return FStartDate.Date; }
            set { FStartDate = value; }
        }
        [DataMember]
        public DateTime EndDate
        {
            get { return FEndDate.Date; }
            set { FEndDate = value; }
        }
        [DataMember]
        public DateTime StartTime
        {
            get { return FStartTime; }
            set { FStartTime = value; }
        }
        [DataMember]
        public DateTime EndTime
        {
            get { return FEndTime; }
            set { FEndTime = value; }
        }

        /// <summary>
        /// Returns true only when three conditions hold. The current time of day must lie,
        /// inclusively, between the time-of-day parts of StartTime and EndTime. Today must lie
        /// within the date range. Today's weekday bit must be set in Activedays. A window whose
        /// start time of day is later than its end time of day never matches.
        /// </summary>
        public bool IsActive() 
        {
            if (this.FStartTime.TimeOfDay <= DateTime.Now.TimeOfDay)
            {
                if (this.FEndTime.TimeOfDay >= DateTime.Now.TimeOfDay)
                {
                    if (this.FStartDate <= DateTime.Now.Date)
                    {
                        if (this.FEndDate >= DateTime.Now.Date)
                        {
                            DataClassifications.Period.ActiveDays day = new DataClassifications.Period.ActiveDays();
                            // DayOfWeek runs from Sunday = 0 to Saturday = 6, and Monday to
                            // Saturday map to bit 2^(n-1); for example, Wednesday (3) gives 2^2 =
                            // 4. Sunday is taken by name, because 2^-1 is not an integer flag.
                            if ((int)DateTime.Now.DayOfWeek > 0)
                            {
                                day = (DataClassifications.Period.ActiveDays)(int)Math.Pow(2, ((int)DateTime.Now.DayOfWeek) - 1);
                            } 
                            else
                            {
                                day = DataClassifications.Period.ActiveDays.Sunday;
                            }
                            if ((Activedays & day) != 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }


    }
}
