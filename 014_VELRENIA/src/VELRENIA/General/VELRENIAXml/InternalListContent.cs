/*
 * Represents one content item of a list in the runtime model: an id, a counter, its content parts
 * and its own active period. It also carries an Active flag that InternalListObject switches on
 * and off. GetFirstContentOfType finds a part's text through a dictionary built lazily on first
 * use. CompareContent uses that lookup to order items for
 * InternalListCollection.GetSortedActiveListContents.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRENIA.General.VELRENIAXml
{
    public class InternalListContent
    {
        public InternalListContent() 
        {
            this.Period = new ListPeriod();
        }

        public InternalListContent(Int32 contentid, Int32 counter, List<ContentPart> contenttype, ListPeriod period)
        {
            this.FContentID = contentid;
            this.FCounter = counter;
            this.ContentPart = contenttype;
            this.Period = period;
            
        }

        /// <summary>
        /// Takes the same ContentPart list and ListPeriod instances as the source ListContent
        /// rather than copies, so an edit made through either object shows in both.
        /// </summary>
        public InternalListContent(ListContent listcontent)
        {
            this.FContentID = listcontent.ContentId;
            this.FCounter = listcontent.Counter;
            this.FContentPart = listcontent.ContentPart;
            this.Period = listcontent.Period;
        }

        private bool FSetActiveManually;
        private Int32 FContentID;
        private Int32 FCounter;
        public ListPeriod Period;

        private List<ContentPart> FContentPart;
        /// <summary>
        /// Cache keyed by content type, built on the first lookup. It is not rebuilt when
        /// ContentPart is replaced later, so lookups keep reflecting the parts present at that
        /// first call.
        /// </summary>
        private Dictionary<ContentType, ContentPart> FSortingDictionary;

        public Int32 ContentId
        {
            get { return FContentID; }
            set { FContentID = value; }
        }
        public Int32 Counter
        {
            get { return FCounter; }
            set { FCounter = value; }
        }

        private void SetDictionary() 
        {
            this.FSortingDictionary = new Dictionary<ContentType, ContentPart>();
            // ContentPart must be set before this runs, because a null list throws here. When two
            // parts share a type, the later one overwrites the earlier, so lookups return the last
            // part of that type in list order.
            foreach (ContentPart cp in this.FContentPart) 
            {
                this.FSortingDictionary[cp.ContentType] = cp;
            }
        }

        public List<ContentPart> ContentPart
        {
            get { return FContentPart; }
            
            set { this.FContentPart = value; }
        }
        public string GetFirstContentOfType(ContentType gettype)
        {
            if (this.FSortingDictionary == null) 
            {
                this.SetDictionary();
            }
            ContentPart cp;
            if (this.FSortingDictionary.TryGetValue(gettype,out cp))
            {
                return cp.Content;
            }
            // Returning "" rather than null for a missing type lets callers compare and collect
            // results without null checks.
            return "";
        }

        public static int CompareContent(InternalListContent a, InternalListContent b, ContentSortingMethod nSortingMethod)
        {
            // ct holds the enum's default value until a case sets it, and the default branch
            // compares using that value.
            ContentType ct = new ContentType();

            switch (nSortingMethod)
            {
                case ContentSortingMethod.None:
                    return 0;
                case ContentSortingMethod.StartTime:
                    // Compares the full DateTime, including the date, not just the time of day.
                    return DateTime.Compare(a.Period.StartTime, b.Period.StartTime);
                case ContentSortingMethod.Title:
                    ct = ContentType.Title;
                    break;
                case ContentSortingMethod.Text:
                    ct = ContentType.Text;
                    break;
                case ContentSortingMethod.TextAsNumber:
                    int aInt = 0;
                    try
                    {
                        // Text that is empty or not an integer makes Convert throw and counts as
                        // 0. For example, "12" against "9" gives 1 here, while the Text method's
                        // string comparison would put "12" first.
                        aInt = Convert.ToInt32(a.GetFirstContentOfType(ContentType.Text));
                    }
                    catch
                    {
                        aInt = 0;;
                    }
                    int bInt = 0;
                    try
                    {
                        bInt = Convert.ToInt32(b.GetFirstContentOfType(ContentType.Text));
                    }
                    catch
                    {
                        bInt = 0;
                    }
                    if (aInt == bInt)
                    {
                        return 0;
                    }
                    else if (aInt > bInt)
                    {
                        return 1;
                    }
                    return -1;
                default:
                    break;
            }
            // string.Compare is culture-sensitive and places "" (a missing part) before any
            // non-empty text.
            return string.Compare(a.GetFirstContentOfType(ct), b.GetFirstContentOfType(ct));
        }

        public bool SetActiveManually
        {
            get { return FSetActiveManually;}
            set { FSetActiveManually = value; }
        }

        /// <summary>
        /// The flag starts true, so new or deserialized content is shown until a list deactivates
        /// it.
        /// </summary>
        private bool FActive = true;

        public Boolean Active
        {
            get { return FActive; }
            set { FActive = value;}
        }
    }
}
