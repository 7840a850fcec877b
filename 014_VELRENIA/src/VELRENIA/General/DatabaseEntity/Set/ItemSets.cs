/*
 * Defines data holders that carry item prices, delete markers and promotions between code and an
 * XML format read and written with XmlSerializer. Each class keeps its state in private backing
 * fields and often shows one value twice: a typed property marked XmlIgnore for code, and a string
 * property marked XmlElement for the serializer. Setting either one changes what the other
 * returns. ItemPriceFull parses that text back when XML is read, while PromotionFull and SlotFull
 * only produce it and keep their own values for dates, times, weekdays, action and process.
 * PromotionSet gathers promotions together with the details of one import session.
 */
using VELRENIA.General.DatabaseEntity.GenericProperties;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRENIA.General.DatabaseEntity.Set
{
    /// <summary>
    /// One price of an item as it appears in XML. It holds the amount, type and currency, a date
    /// window, a daily time window and seven weekday flags. The defaults cover 2001-01-01 to
    /// 2999-01-01, 00:00 to 23:59 and every day of the week.
    /// </summary>
    public class ItemPriceFull
    {
        /// <summary>
        /// Marked XmlIgnore, so the identifier is never written to or read from XML and must be
        /// filled in code.
        /// </summary>
        [XmlIgnore]
        public string ItemPriceId { get; set; }

        /// <summary>
        /// The three discount values are XmlIgnore too, so they start at 0 and change only through
        /// code, never through a document.
        /// </summary>
        private int FDiscountAmount;
        [XmlIgnore]
        public int DiscountAmount
        {
            get { return FDiscountAmount; }
            set { FDiscountAmount = value; }
        }

        private int FDiscountPercentage;
        [XmlIgnore]
        public int DiscountPercentage
        {
            get { return this.FDiscountPercentage; }
            set { FDiscountPercentage = value; }
        }

        private int FDiscountPrice;
        [XmlIgnore]
        public int DiscountPrice
        {
            get { return FDiscountPrice; }
            set { FDiscountPrice = value; }
        }

        /// <summary>
        /// Starts at 1, so a price created in code without setting a type is written with a "type"
        /// element of 1.
        /// </summary>
        private int FPriceType = 1;
        [XmlElement("type")]
        public int PriceType
        {
            get { return FPriceType; }
            set { FPriceType = value; }
        }

        private int FPrice;
        [XmlElement("value")]
        public int Price
        {
            get { return FPrice; }
            set { FPrice = value; }
        }

        /// <summary>
        /// XmlSerializer only calls setters for elements present in the document, so XML without a
        /// "currency" element leaves this default of EUR.
        /// </summary>
        private string FCurrency = "EUR";
        [XmlElement("currency")]
        public string Currency
        {
            get { return FCurrency; }
            set { FCurrency = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so an unset price line is still written as
        /// an empty "priceline" element instead of being left out.
        /// </summary>
        string FPriceLine = String.Empty;
        [XmlElement("priceline")]
        public string PriceLine
        {
            get { return FPriceLine; }
            set { FPriceLine = value; }
        }

        /// <summary>
        /// Shared by StartDate and XmlStartDate, so the typed and the text view can never disagree.
        /// </summary>
        DateTime FStartDate = DateTime.Parse("2001-01-01");
        [XmlElement("startdate")]
        public string XmlStartDate
        {
            get
            {
                // Only the date part is written, so any time of day stored through StartDate is
                // lost on a round trip: 2001-01-01 at 15:00 is written as "2001-01-01" and read
                // back as midnight.
                return FStartDate.ToString("yyyy-MM-dd");
            }
            set
            {
                // ParseExact needs exactly a four-digit year and two-digit month and day, and
                // throws FormatException for any other shape; the parsed value always has time
                // 00:00.
                FStartDate = DateTime.ParseExact(value, "yyyy-MM-dd", null);
            }
        }
        [XmlIgnore]
        public DateTime StartDate
        {
            get { return FStartDate; }
            set { FStartDate = value; }
        }

        /// <summary>
        /// The far-future default keeps a price open-ended when no end date is given or read.
        /// </summary>
        DateTime FEndDate = DateTime.Parse("2999-01-01");
        [XmlElement("enddate")]
        public string XmlEndDate
        {
            get
            {
                return FEndDate.ToString("yyyy-MM-dd");
            }
            set
            {
                FEndDate = DateTime.ParseExact(value, "yyyy-MM-dd", null);
            }
        }

        [XmlIgnore]
        public DateTime EndDate
        {
            get { return FEndDate; }
            set { FEndDate = value; }
        }

        /// <summary>
        /// Only the hours and minutes of this value reach XML; the 2001-01-01 date part is never
        /// written.
        /// </summary>
        DateTime FStartTime = DateTime.Parse("2001-01-01 00:00");
        [XmlElement("starttime")]
        public string XmlStartTime
        {
            get
            {
                // "HH" is the 24-hour clock, so the default writes "00:00" and a quarter past two
                // in the afternoon writes "14:15".
                return FStartTime.ToString("HH:mm");
            }
            set
            {
                // The incoming text is added after the current date's format pattern, so "08:30"
                // read on any day becomes that day at 08:30. The date part of a time read from XML
                // therefore depends on when it was read, not on the 2001-01-01 default. ParseExact
                // then requires the combined text to match "yyyy-MM-dd HH:mm" and throws
                // FormatException otherwise.
                FStartTime = DateTime.ParseExact(DateTime.Now.ToString("yyyy-MM-dd " + value), "yyyy-MM-dd HH:mm", null);
            }
        }

        [XmlIgnore]
        public DateTime StartTime
        {
            get { return FStartTime; }
            set { this.FStartTime = value; }
        }

        /// <summary>
        /// With 23:59 as the default, an untouched price writes "endtime" as "23:59" and covers the
        /// whole day together with the 00:00 start.
        /// </summary>
        DateTime FEndTime = DateTime.Parse("2999-01-01 23:59");
        [XmlElement("endtime")]
        public string XmlEndTime
        {
            get
            {
                return FEndTime.ToString("HH:mm");
            }
            set
            {
                // Built the same way as the start time, so both read times carry the date on which
                // each setter ran.
                FEndTime = DateTime.ParseExact(DateTime.Now.ToString("yyyy-MM-dd " + value), "yyyy-MM-dd HH:mm", null);
            }
        }

        [XmlIgnore]
        public DateTime EndTime
        {
            get { return FEndTime; }
            set { this.FEndTime = value; }
        }

        /// <summary>
        /// Every weekday starts active, so a document that leaves out a day's element keeps that
        /// day on.
        /// </summary>
        bool FActiveMonday = true;
        [XmlElement("activemon")]
        public string XmlActiveMonday
        {
            get
            {
                // The flag is written as a single letter, "T" for true and "F" for false.
                if (FActiveMonday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
                // Only an exact uppercase "T" turns the day on; "t", "true", an empty element or
                // null all turn it off.
                if (value == "T")
                {
                    FActiveMonday = true;
                }
                else
                {
                    FActiveMonday = false;
                }
            }
        }
        [XmlIgnore]
        public bool ActiveMonday
        {
            get { return FActiveMonday; }
            set { FActiveMonday = value; }
        }

        bool FActiveTuesday = true;
        [XmlElement("activetue")]
        public string XmlActiveTuesday
        {
            get
            {
                if (FActiveTuesday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
                // Same strict rule as Monday: any text other than "T" switches Tuesday off.
                if (value == "T")
                {
                    FActiveTuesday = true;
                }
                else
                {
                    FActiveTuesday = false;
                }
            }
        }
        [XmlIgnore]
        public bool ActiveTuesday
        {
            get { return FActiveTuesday; }
            set { FActiveTuesday = value; }
        }

        bool FActiveWednesday = true;
        [XmlElement("activewed")]
        public string XmlActiveWednesday
        {
            get
            {
                if (FActiveWednesday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
                // A present "activewed" element holding anything but "T" disables Wednesday, while
                // an absent one leaves it active.
                if (value == "T")
                {
                    FActiveWednesday = true;
                }
                else
                {
                    FActiveWednesday = false;
                }
            }
        }
        [XmlIgnore]
        public bool ActiveWednesday
        {
            get { return FActiveWednesday; }
            set { FActiveWednesday = value; }
        }

        bool FActiveThursday = true;
        [XmlElement("activethu")]
        public string XmlActiveThursday
        {
            get
            {
                if (FActiveThursday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
                if (value == "T")
                {
                    FActiveThursday = true;
                }
                else
                {
                    FActiveThursday = false;
                }
            }
        }
        [XmlIgnore]
        public bool ActiveThursday
        {
            get { return FActiveThursday; }
            set { FActiveThursday = value; }
        }

        bool FActiveFriday = true;
        [XmlElement("activefri")]
        public string XmlActiveFriday
        {
            get
            {
                if (FActiveFriday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
                // Friday follows the same mapping, so "Y" or "1" also read as inactive.
                if (value == "T")
                {
                    FActiveFriday = true;
                }
                else
                {
                    FActiveFriday = false;
                }
            }
        }
        [XmlIgnore]
        public bool ActiveFriday
        {
            get { return FActiveFriday; }
            set { FActiveFriday = value; }
        }

        bool FActiveSaturday = true;
        [XmlElement("activesat")]
        public string XmlActiveSaturday
        {
            get
            {
                if (FActiveSaturday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
                if (value == "T")
                {
                    FActiveSaturday = true;
                }
                else
                {
                    FActiveSaturday = false;
                }
            }
        }
        [XmlIgnore]
        public bool ActiveSaturday
        {
            get { return FActiveSaturday; }
            set { FActiveSaturday = value; }
        }

        bool FActiveSunday = true;
        [XmlElement("activesun")]
        public string XmlActiveSunday
        {
            get
            {
                if (FActiveSunday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
                // Sunday's parse matches the other six days, so all seven flags accept the same
                // two letters.
                if (value == "T")
                {
                    FActiveSunday = true;
                }
                else
                {
                    FActiveSunday = false;
                }
            }
        }
        [XmlIgnore]
        public bool ActiveSunday
        {
            get { return FActiveSunday; }
            set { FActiveSunday = value; }
        }
    }

    /// <summary>
    /// Adds nothing to Item, so it differs from Item only by its runtime type.
    /// </summary>
    public class ItemDelete : Item
    {
    }

    /// <summary>
    /// Item plus a barcode text; Barcode is null until it is set.
    /// </summary>
    public class BarcodeDelete : Item
    {
        private string FBarcode;

        public string Barcode
        {
            get { return FBarcode; }
            set { FBarcode = value; }
        }
    }

    /// <summary>
    /// Groups the promotions from one import with the session number, date, import file name, store
    /// directory and message type they came with.
    /// </summary>
    public class PromotionSet
    {
        public String StoreDirectory { get; set; }

        private int FSessionNumber;
        public int SessionNumber
        {
            get { return FSessionNumber; }
            set { FSessionNumber = value; }
        }

        private DateTime FItemDate;
        public DateTime ItemDate
        {
            get { return FItemDate; }
            set { FItemDate = value; }
        }

        private string FImportFilename;
        public string ImportFilename
        {
            get { return FImportFilename; }
            set { FImportFilename = value; }
        }

        private MessageType FMessageType;
        public MessageType MessageType
        {
            get { return FMessageType; }
            set { FMessageType = value; }
        }

        /// <summary>
        /// The HashSet uses the default comparer, and PromotionFull does not override Equals or
        /// GetHashCode. Membership is therefore by reference: adding the same instance twice keeps
        /// one entry, but two separate objects with the same promotion number are both kept. The
        /// setter replaces the whole set and accepts null.
        /// </summary>
        HashSet<PromotionFull> FItemSet = new HashSet<PromotionFull>();
        public HashSet<PromotionFull> Promotions
        {
            get { return FItemSet; }
            set { FItemSet = value; }
        }
    }

    /// <summary>
    /// Serialized with the root element "promotion". Its schedule, weekday and action values are
    /// written from the typed properties, but text read for those elements is not stored.
    /// </summary>
    [XmlRoot("promotion")]
    public class PromotionFull
    {
        /// <summary>
        /// A new promotion writes action "U" because it defaults to Update, and carries record
        /// status "A", which is never serialized.
        /// </summary>
        ActionType FActionType = ActionType.Update;
        string FRecordstatus = "A";
        int FInternalId;
        [XmlIgnore]
        public DateTime PromotionDate
        {
            get { return FPromotionDate; }
            set { FPromotionDate = value; }
        }
        [XmlIgnore]
        public string Recordstatus
        {
            get { return FRecordstatus; }
            set { FRecordstatus = value; }
        }

        [XmlIgnore]
        public int InternalId
        {
            get { return FInternalId; }
            set { FInternalId = value; }
        }
        [XmlIgnore]
        public int PeriodInternalId
        {
            get { return FPeriodInternalId; }
            set { FPeriodInternalId = value; }
        }

        [XmlIgnore]
        public MessageType ItemType
        {
            get { return FItemType; }
            set { FItemType = value; }
        }

        DateTime FPromotionDate;

        MessageType FItemType;

        /// <summary>
        /// FProcessType starts at 0, which XmlProcess writes as "D".
        /// </summary>
        string FPromotionNumber;
        int FPeriodInternalId;
        int FProcessType;
        int FDiscountType;
        int FDiscountValue;
        int FDiscountCondition;
        ItemText[] FItemText;
        Element[] FElement;

        /// <summary>
        /// Written as an "elements" wrapper holding one "element" per entry; the array is null
        /// until assigned.
        /// </summary>
        [XmlArray("elements")]
        [XmlArrayItem("element")]
        public Element[] Element
        {
            get { return FElement; }
            set { FElement = value; }
        }

        [XmlIgnore]
        public ActionType ActionType
        {
            get { return FActionType; }
            set { FActionType = value; }
        }

        [XmlElement("action")]
        public string XmlAction
        {
            get
            {
                // Only ActionType.Delete maps to "D"; every other action value, including the
                // default Update, is written as "U".
                if (FActionType == ActionType.Delete)
                {
                    return "D";
                }
                else
                {
                    return "U";
                }
            }
            // XmlSerializer only handles properties that have a public getter and setter, so this
            // empty setter lets "action" be written. When reading, the element's text is dropped
            // and ActionType keeps its current value.
            set
            {
            }
        }

        [XmlElement("promotionnr")]
        public string PromotionNumber
        {
            get { return FPromotionNumber; }
            set { FPromotionNumber = value; }
        }

        /// <summary>
        /// An auto-property that starts null, so no "promotiongroup" element is written until a
        /// group is set.
        /// </summary>
        [XmlElement("promotiongroup")]
        public string PromotionGroup { get; set; }

        [XmlElement("process")]
        public string XmlProcess
        {
            get
            {
                // Process types 1, 2 and 3 map to "D", "O" and "N". The default 0 and any other
                // number also give "D", so the text alone cannot tell type 1 from an unknown one.
                switch (FProcessType)
                {
                    case 1:
                        return "D";
                    case 2:
                        return "O";
                    case 3:
                        return "N";
                    default:
                        return "D";
                }
            }
            // Empty like the action setter: "process" is written, but reading it never changes
            // ProcessType.
            set
            {
            }
        }
        [XmlIgnore]
        public int ProcessType
        {
            get { return FProcessType; }
            set { FProcessType = value; }
        }

        /// <summary>
        /// DiscountType and DiscountValue are plain int elements and, unlike the text-mapped
        /// members, are filled both when writing and when reading.
        /// </summary>
        [XmlElement("discounttype")]
        public int DiscountType
        {
            get { return FDiscountType; }
            set { FDiscountType = value; }
        }

        [XmlElement("discountvalue")]
        public int DiscountValue
        {
            get { return FDiscountValue; }
            set { FDiscountValue = value; }
        }

        /// <summary>
        /// The discount condition stays out of XML; only the type and value of the discount are
        /// serialized at this level.
        /// </summary>
        [XmlIgnore]
        public int DiscountCondition
        {
            get { return FDiscountCondition; }
            set { FDiscountCondition = value; }
        }

        /// <summary>
        /// Defaults give an open validity window from 2001-01-01 to 2999-01-01 unless code sets the
        /// dates.
        /// </summary>
        DateTime FStartDate = DateTime.Parse("2001-01-01");
        [XmlIgnore]
        public DateTime StartDate
        {
            get { return FStartDate; }
            set { FStartDate = value; }
        }
        [XmlElement("startdate")]
        public string XmlStartDate
        {
            get
            {
                // The date is written without a time of day, in the same layout ItemPriceFull
                // uses.
                return this.FStartDate.ToString("yyyy-MM-dd");
            }
            // Reading a "startdate" element leaves StartDate unchanged, because this setter stores
            // nothing.
            set
            {
            }
        }

        DateTime FEndDate = DateTime.Parse("2999-01-01");

        [XmlElement("enddate")]
        public string XmlEndDate
        {
            get
            {
                return this.FEndDate.ToString("yyyy-MM-dd");
            }
            set
            {

            }
        }
        [XmlIgnore]
        public DateTime EndDate
        {
            get { return FEndDate; }
            set { FEndDate = value; }
        }

        /// <summary>
        /// Only HH:mm of this value is written, so the default produces "00:00" and the default end
        /// time produces "23:59".
        /// </summary>
        DateTime FStartTime = DateTime.Parse("2001-01-01 00:00");
        [XmlIgnore]
        public DateTime StartTime
        {
            get { return FStartTime; }
            set { this.FStartTime = value; }
        }
        [XmlElement("starttime")]
        public string XmlStartTime
        {
            get
            {
                return this.FStartTime.ToString("HH:mm");
            }
            set
            {
            }
        }

        DateTime FEndTime = DateTime.Parse("2999-01-01 23:59");
        [XmlIgnore]
        public DateTime EndTime
        {
            get { return FEndTime; }
            set { this.FEndTime = value; }
        }
        [XmlElement("endtime")]
        public string XmlEndTime
        {
            get
            {
                return this.FEndTime.ToString("HH:mm");
            }
            set
            {
            }
        }

        /// <summary>
        /// Weekday flags start true and can change only through the bool properties; the text
        /// properties report them as "T" or "F".
        /// </summary>
        bool FActiveMonday = true;
        [XmlIgnore]
        public bool ActiveMonday
        {
            get { return FActiveMonday; }
            set { FActiveMonday = value; }
        }
        [XmlElement("activemon")]
        public string XmlActiveMonday
        {
            get
            {
                if (this.FActiveMonday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            // XML text for "activemon" is ignored on reading, so a promotion read back keeps
            // whatever flag it already had.
            set
            {

            }
        }

        bool FActiveTuesday = true;
        [XmlIgnore]
        public bool ActiveTuesday
        {
            get { return FActiveTuesday; }
            set { FActiveTuesday = value; }
        }
        [XmlElement("activetue")]
        public string XmlActiveTuesday
        {
            get
            {
                if (this.FActiveTuesday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {

            }
        }

        bool FActiveWednesday = true;
        [XmlIgnore]
        public bool ActiveWednesday
        {
            get { return FActiveWednesday; }
            set { FActiveWednesday = value; }
        }
        [XmlElement("activewed")]
        public string XmlActiveWednesday
        {
            get
            {
                if (this.FActiveWednesday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveThursday = true;
        [XmlIgnore]
        public bool ActiveThursday
        {
            get { return FActiveThursday; }
            set { FActiveThursday = value; }
        }
        [XmlElement("activethu")]
        public string XmlActiveThursday
        {
            get
            {
                if (this.FActiveThursday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveFriday = true;
        [XmlIgnore]
        public bool ActiveFriday
        {
            get { return FActiveFriday; }
            set { FActiveFriday = value; }
        }
        [XmlElement("activefri")]
        public string XmlActiveFriday
        {
            get
            {
                if (this.FActiveFriday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveSaturday = true;
        [XmlIgnore]
        public bool ActiveSaturday
        {
            get { return FActiveSaturday; }
            set { FActiveSaturday = value; }
        }
        [XmlElement("activesat")]
        public string XmlActiveSaturday
        {
            get
            {
                if (this.FActiveSaturday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveSunday = true;
        [XmlIgnore]
        public bool ActiveSunday
        {
            get { return FActiveSunday; }
            set { FActiveSunday = value; }
        }
        [XmlElement("activesun")]
        public string XmlActiveSunday
        {
            get
            {
                if (this.FActiveSunday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Texts are written as a "texts" wrapper with one "text" element per entry, after the
        /// weekday flags in the class layout.
        /// </summary>
        [XmlArray("texts")]
        [XmlArrayItem("text")]
        public ItemText[] ItemText
        {
            get { return FItemText; }
            set { FItemText = value; }
        }
    }

    /// <summary>
    /// One element of a promotion, carrying a type, a value and a condition plus nested slots. The
    /// identifiers, ElementNumber and Recordstatus are XmlIgnore and never appear in the document.
    /// </summary>
    public class Element
    {
        private int FInternalId;
        [XmlIgnore]
        public int InternalId
        {
            get { return FInternalId; }
            set { FInternalId = value; }
        }

        private int FCombinationInternalId;
        [XmlIgnore]
        public int CombinationInternalId
        {
            get { return FCombinationInternalId; }
            set { FCombinationInternalId = value; }
        }

        /// <summary>
        /// Starts at 1, so an element built without a type is written with "type" 1.
        /// </summary>
        private int FType = 1;
        [XmlElement("type")]
        public int Type
        {
            get { return FType; }
            set { FType = value; }
        }

        private int FValue;
        [XmlElement("value")]
        public int Value
        {
            get { return FValue; }
            set { FValue = value; }
        }

        /// <summary>
        /// Condition is serialized at element level, unlike PromotionFull's DiscountCondition.
        /// </summary>
        private int FCondition;
        [XmlElement("condition")]
        public int Condition
        {
            get { return FCondition; }
            set { FCondition = value; }
        }

        /// <summary>
        /// The slots of this element, written inside "slots" with one "slot" entry each; the array
        /// is null until assigned.
        /// </summary>
        private SlotFull[] FSlots;
        [XmlArray("slots")]
        [XmlArrayItem("slot")]
        public SlotFull[] Slots
        {
            get { return FSlots; }
            set { FSlots = value; }
        }

        private int FElementNumber;
        [XmlIgnore]
        public int ElementNumber
        {
            get { return FElementNumber; }
            set { FElementNumber = value; }
        }

        /// <summary>
        /// Starts null, unlike PromotionFull whose record status starts as "A".
        /// </summary>
        string FRecordstatus;
        [XmlIgnore]
        public string Recordstatus
        {
            get { return FRecordstatus; }
            set { FRecordstatus = value; }
        }
    }

    /// <summary>
    /// One slot of an element: a type and an identification string, with its own date window, daily
    /// time window and weekday flags. Date, time and flag text is written from the typed values and
    /// dropped when read.
    /// </summary>
    public class SlotFull
    {
        private int FType;
        [XmlElement("type")]
        public int Type
        {
            get { return FType; }
            set { FType = value; }
        }

        /// <summary>
        /// Identification is a plain string element that is read and written unchanged, and it
        /// starts null.
        /// </summary>
        string FIdentification;
        [XmlElement("identification")]
        public string Identification
        {
            get { return FIdentification; }
            set { FIdentification = value; }
        }

        DateTime FStartDate = DateTime.Parse("2001-01-01");
        [XmlIgnore]
        public DateTime StartDate
        {
            get { return FStartDate; }
            set { FStartDate = value; }
        }
        [XmlElement("startdate")]
        public string XmlStartDate
        {
            get
            {
                // Written as yyyy-MM-dd, so the default start appears as "2001-01-01".
                return FStartDate.ToString("yyyy-MM-dd");
            }
            // The setter stores nothing, so StartDate keeps its value when a document is read.
            set
            {
            }
        }

        DateTime FEndDate = DateTime.Parse("2999-01-01");
        [XmlIgnore]
        public DateTime EndDate
        {
            get { return FEndDate; }
            set { FEndDate = value; }
        }
        [XmlElement("enddate")]
        public string XmlEndDate
        {
            get
            {
                return FEndDate.ToString("yyyy-MM-dd");
            }
            set
            {
            }
        }

        DateTime FStartTime = DateTime.Parse("2001-01-01 00:00");
        [XmlIgnore]
        public DateTime StartTime
        {
            get { return FStartTime; }
            set { this.FStartTime = value; }
        }
        [XmlElement("starttime")]
        public string XmlStartTime
        {
            get
            {
                // Only hours and minutes are written, so a default slot runs from "00:00" to
                // "23:59".
                return FStartTime.ToString("HH:mm");
            }
            set
            {
            }
        }

        DateTime FEndTime = DateTime.Parse("2999-01-01 23:59");
        [XmlIgnore]
        public DateTime EndTime
        {
            get { return FEndTime; }
            set { this.FEndTime = value; }
        }
        [XmlElement("endtime")]
        public string XmlEndTime
        {
            get
            {
                return FEndTime.ToString("HH:mm");
            }
            set
            {
            }
        }

        /// <summary>
        /// Each weekday starts true, so a slot is active on every day unless code clears a flag.
        /// </summary>
        bool FActiveMonday = true;
        [XmlIgnore]
        public bool ActiveMonday
        {
            get { return FActiveMonday; }
            set { FActiveMonday = value; }
        }
        [XmlElement("activemon")]
        public string XmlActiveMonday
        {
            get
            {
                if (FActiveMonday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            // Incoming "activemon" text is discarded; slot flags change only through the bool
            // properties.
            set
            {
            }
        }

        bool FActiveTuesday = true;
        [XmlIgnore]
        public bool ActiveTuesday
        {
            get { return FActiveTuesday; }
            set { FActiveTuesday = value; }
        }
        [XmlElement("activetue")]
        public string XmlActiveTuesday
        {
            get
            {
                if (FActiveTuesday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveWednesday = true;
        [XmlIgnore]
        public bool ActiveWednesday
        {
            get { return FActiveWednesday; }
            set { FActiveWednesday = value; }
        }
        [XmlElement("activewed")]
        public string XmlActiveWednesday
        {
            get
            {
                if (FActiveWednesday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveThursday = true;
        [XmlIgnore]
        public bool ActiveThursday
        {
            get { return FActiveThursday; }
            set { FActiveThursday = value; }
        }
        [XmlElement("activethu")]
        public string XmlActiveThursday
        {
            get
            {
                if (FActiveThursday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveFriday = true;
        [XmlIgnore]
        public bool ActiveFriday
        {
            get { return FActiveFriday; }
            set { FActiveFriday = value; }
        }
        [XmlElement("activefri")]
        public string XmlActiveFriday
        {
            get
            {
                if (FActiveFriday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveSaturday = true;
        [XmlIgnore]
        public bool ActiveSaturday
        {
            get { return FActiveSaturday; }
            set { FActiveSaturday = value; }
        }
        [XmlElement("activesat")]
        public string XmlActiveSaturday
        {
            get
            {
                if (FActiveSaturday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        bool FActiveSunday = true;
        [XmlIgnore]
        public bool ActiveSunday
        {
            get { return FActiveSunday; }
            set { FActiveSunday = value; }
        }
        [XmlElement("activesun")]
        public string XmlActiveSunday
        {
            get
            {
                if (FActiveSunday)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// PeriodInternalId and CombinationElementInternalId are XmlIgnore, so they stay 0 until
        /// code sets them.
        /// </summary>
        private int FPeriodInternalId;
        [XmlIgnore]
        public int PeriodInternalId
        {
            get { return FPeriodInternalId; }
            set { FPeriodInternalId = value; }
        }

        private int FCombinationElementInternalId;
        [XmlIgnore]
        public int CombinationElementInternalId
        {
            get { return FCombinationElementInternalId; }
            set { FCombinationElementInternalId = value; }
        }

        /// <summary>
        /// Like Element's, this status starts null and is not serialized.
        /// </summary>
        string FRecordstatus;
        [XmlIgnore]
        public string Recordstatus
        {
            get { return FRecordstatus; }
            set { FRecordstatus = value; }
        }
    }
}
