/*
 * Holds one ticket as a header, a list of items and a footer. The ticket is built either empty or
 * by wrapping each part of an ExternalTicket in its typed counterpart. MaxAgeRestriction scans the
 * items for the highest age limit. SetAllOrigins stamps one origin on the header, every item and
 * the footer.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selfscan.Tickets.Xml
{
    public class TypedExternalTicket
    {
        private TypedHeader header;
        private List<TypedItem> items;
        private TypedFooter footer;

        public TypedHeader Header
        {
            get { return header; }
            set { header = value; }
        }


        public List<TypedItem> ItemGroup
        {
            get { return items; }
            set { items = value; }
        }

        public int MaxAgeRestriction
        {
            get
            {
                // Starting at 0 makes an empty item list yield 0. For example, items restricted to
                // 16 and 18 give 18.
                int maxAge = 0;
                foreach (TypedItem item in ItemGroup )
                {
                    if (item.AgeRestriction > maxAge)
                    {
                        maxAge = item.AgeRestriction;
                    }
                }

                return maxAge;
            }
        }


        public TypedFooter Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        /// <summary>
        /// Uses the backing fields directly, so it reaches whatever objects the property setters
        /// last assigned.
        /// </summary>
        public void SetAllOrigins(Origins value)
        {
            header.Origin = value;
            foreach (TypedItem item in items)
            {
                item.Origin = value;
            }
            footer.Origin = value;
        }
        public TypedExternalTicket()
        {
            header = new TypedHeader();
            items = new List<TypedItem>();
            footer = new TypedFooter();
        }
        public TypedExternalTicket(ExternalTicket ticket)
        {
            header = new TypedHeader(ticket.Header);
            items = new List<TypedItem>();
            foreach (Item i in ticket.ItemGroup)
            {
                items.Add(new TypedItem(i));
            }
            footer = new TypedFooter(ticket.Footer);
        }
    }
}
