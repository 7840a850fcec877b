/*
 * Holds one ticket item with real types and converts from the string-based Item by parsing each
 * element. The parameterless constructor gives an enabled self-scan item with zeros, empty
 * strings, an empty discount-type list and the current local time. The Item constructor reverses
 * Item's text form. It reads back the comma-separated discount types and falls back to default
 * enum values when the rescan and property codes are blank.
 */
using Selfscan.DTO;
using System;
using System.Collections.Generic;

namespace Selfscan.Tickets.Xml
{
    [Serializable]
    public class TypedItem
    {
        public Origins Origin { get; set; }
        public string ItemNumber { get; set; }
        public int PositionNumber { get; set; }
        public string Barcode { get; set; }
        public string Description { get; set; }
        public int NettoPrice { get; set; }
        public int RescanType { get; set; }
        public int Discount { get; set; }
        public int DiscountAmount { get; set; }
        public int MarkDownAmount { get; set; }
        public int AgeRestriction { get; set; }
        public string DepartmentNumber { get; set; }
        public string DiscountDescription { get; set; }
        public List<int> DiscountType { get; set; }
        public int HistoricPerPrice { get; set; }
        public RescanItemTypes RescanItem { get; set; }
        public ItemPropertyTypes ItemProperty { get; set; }
        public int ScaleItem { get; set; }
        public int MixMatches { get; set; }
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// Marked NotSerialized here as on Item. The two constructors copy Enabled across directly
        /// rather than through text.
        /// </summary>
        [NotSerialized()]
        public bool Enabled { get; set; }
        public int MixedCrateTicketId { get; set; }
        public TypedItem()
        {
            this.Origin = Origins.SELF_SCAN;
            ItemNumber = String.Empty;
            PositionNumber = 0;
            Barcode = string.Empty;
            Description = string.Empty;
            NettoPrice = 0;
            RescanType = 0;
            MixMatches = 0;
            Discount = 0;
            DiscountAmount = 0;
            DiscountType = new List<int>();
            MarkDownAmount = 0;
            AgeRestriction = 0;
            DepartmentNumber = String.Empty;
            DiscountDescription = String.Empty;
            HistoricPerPrice = 0;
            ScaleItem = 0;
            RescanItem = RescanItemTypes.EMPTY;
            ItemProperty = ItemPropertyTypes.NORMAL;
            Enabled = true;
            Timestamp = DateTime.Now;
            MixedCrateTicketId = 0;
        }

        /// <summary>
        /// Origin and PositionNumber use Convert.ToInt32, which throws FormatException on empty
        /// text; most other numbers go through TicketHelper.ToInt32. Each element that is trimmed
        /// first throws NullReferenceException if it is null.
        /// </summary>
        public TypedItem(Item item)
        {
            this.Origin = (Origins)Convert.ToInt32(item.Origin.Trim());
            this.ItemNumber = item.ItemNumber.Trim();
            this.PositionNumber = Convert.ToInt32(item.PositionNumber.Trim());
            this.Barcode = item.Barcode.Trim();
            this.Description = item.Description.Trim();
            this.NettoPrice = TicketHelper.ToInt32(item.NettoPrice);
            this.RescanType = TicketHelper.ToInt32(item.RescanType);
            this.MixMatches = TicketHelper.ToInt32(item.MixMatches);
            this.Discount = TicketHelper.ToInt32(item.Discount);
            // The list is created before parsing so that it exists, empty, even when Item carries
            // no discount types.
            this.DiscountType = new List<int>();
            this.DiscountAmount = TicketHelper.ToInt32(item.DiscountAmount);
            this.MarkDownAmount = TicketHelper.ToInt32(item.MarkdownAmount);
            this.AgeRestriction = TicketHelper.ToInt32(item.AgeRestriction);
            this.DepartmentNumber = item.DepartmentNumber.Trim();
            this.DiscountDescription = item.DiscountDescription.Trim();
            this.HistoricPerPrice = TicketHelper.ToInt32(item.HistoricPerPrice);
            this.ScaleItem = TicketHelper.ToInt32(item.ScaleItem);
            // A null or empty value leaves the list empty. Otherwise the text is trimmed and split
            // on commas, so "3,7" becomes [3, 7].
            if (!string.IsNullOrEmpty(item.DiscountType))
                foreach (var val in item.DiscountType.Trim().Split(','))
                    DiscountType.Add(TicketHelper.ToInt32(val));
            // A blank code falls back to EMPTY. Otherwise int.Parse reads the number, and the cast
            // accepts it whether or not it names a member. ItemProperty below works the same way,
            // with NORMAL as its fallback.
            if (!string.IsNullOrEmpty(item.RescanItem.Trim()))
                this.RescanItem = (RescanItemTypes)int.Parse(item.RescanItem.Trim());
            else
                this.RescanItem = RescanItemTypes.EMPTY;
            if (!string.IsNullOrEmpty(item.ItemProperty.Trim()))
                this.ItemProperty = (ItemPropertyTypes)int.Parse(item.ItemProperty.Trim());
            else
                this.ItemProperty = ItemPropertyTypes.NORMAL;
            this.Enabled = item.Enabled;
            // The text must be exactly 14 digits in yyyyMMddHHmmss, the pattern Item's constructor
            // writes. Anything else makes ParseExact throw FormatException.
            Timestamp = DateTime.ParseExact(item.Timestamp, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
