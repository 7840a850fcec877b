/*
 * Represents one list in the runtime model: its id, name, creation date, optional identification
 * barcode, active period, and content items copied from a CustomerListObject. Its queries filter
 * content by each item's own period, and the active variants also require the item's Active flag.
 * InternalListCollection checks the list's own period before calling them. SetContentActivity is
 * the bulk writer of those flags.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRENIA.General.VELRENIAXml
{
    public class InternalListObject
    {
        public InternalListObject() 
        {
            FContent = new List<InternalListContent>();
            Period = new ListPeriod();
        }

        public InternalListObject(Int32 li, DateTime cd, string nm, string id, ListPeriod listp)
        {
            FListId = li;
            FCreateDate = cd;
            FName = nm;
            FIdentification = id;
            FContent = new List<InternalListContent>();
            Period = listp;
        }

        /// <summary>
        /// Wraps each ListContent in a new InternalListContent. Period, however, is the same
        /// ListPeriod instance as in the source.
        /// </summary>
        public InternalListObject(CustomerListObject clo)
        {
            FListId = clo.ListId;
            FCreateDate = clo.CreateDate;
            FName = clo.Name;
            FIdentification = clo.Identification;
            FContent = new List<InternalListContent>();
            foreach (ListContent lc in clo.Content)
            {
                FContent.Add(new InternalListContent(lc));
            }
            Period = clo.Period;
        }

        private Int32 FListId;
        private DateTime FCreateDate;
        private string FName;
        private string FIdentification;
        public ListPeriod Period;
        private List<InternalListContent> FContent;

        public Int32 ListId
        {
            get { return FListId; }
            set { FListId = value; }
        }

        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }

        public string Identification
        {
            get { return FIdentification; }
            set { FIdentification = value; }
        }

        public DateTime CreateDate
        {
            get { return FCreateDate; }
            set { FCreateDate = value; }
        }

        /// <summary>
        /// No setter exists: XmlSerializer fills this get-only list in place, which is why every
        /// constructor creates it.
        /// </summary>
        public List<InternalListContent> Content
        {
            get { return FContent; }
        }

        /// <summary>
        /// Returns one entry per active item, with "" when the item has no part of that type, so
        /// the result can contain empty strings.
        /// </summary>
        public List<string> GetActiveContentOfType(ContentType contenttype)
        {
            List<string> gotcontent = new List<string>();
            foreach (InternalListContent lc in FContent)
            {
                if (lc.Period.IsActive() && lc.Active)
                {
                    gotcontent.Add(lc.GetFirstContentOfType(contenttype));
                }
            }
            return gotcontent;
        }

        /// <summary>
        /// Ignores the Active flag and filters only by each item's period.
        /// </summary>
        public List<InternalListContent> GetAllListContent()
        {
            List<InternalListContent> gotcontent = new List<InternalListContent>();
            foreach (InternalListContent lp in FContent)
            {
                if (lp.Period.IsActive())
                {
                    gotcontent.Add(lp);
                }
            }
            return gotcontent;
        }

        public List<InternalListContent> GetActiveListContent()
        {
            List<InternalListContent> gotcontent = new List<InternalListContent>();
            foreach (InternalListContent lp in FContent)
            {
                if (lp.Period.IsActive() && lp.Active)
                {
                    gotcontent.Add(lp);
                }
            }
            return gotcontent;
        }
        /// <summary>
        /// Sets the flag on every item regardless of its period. For example, after a barcode match
        /// sets it true, each item becomes eligible again once its own period is active.
        /// </summary>
        public void SetContentActivity(bool Activity)
        {
            foreach (InternalListContent lp in FContent)
            {
                lp.Active = Activity;
            }
        }

    }
}
