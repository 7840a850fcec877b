/*
 * Holds one ticket line item as strings, one per XML element, each tagged with the ticket formats
 * that include it and, where renamed, its older element name. Two further properties are marked
 * NotSerialized and are kept out of the reflective defaulting. The parameterless constructor
 * empties every tagged string and enables the item. The TypedItem constructor turns typed values
 * into text, such as enums as numeric codes and the discount-type list as a comma-separated
 * string, which TypedItem's constructor parses back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selfscan.Tickets.Xml
{
    [Serializable]
    public class Item
    {
        /// <summary>
        /// Backing field for Barcode. It is stored exactly as assigned, padding included.
        /// </summary>
        private string FBarcode;
        [OldTicketElementName("RecordOrigin")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Origin { get; set; }
        /// <summary>
        /// Reading trims surrounding whitespace, so " 123 " set here reads back as "123". Reading
        /// while the field is null throws NullReferenceException, which the parameterless
        /// constructor avoids by setting it to "" through the setter.
        /// </summary>
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Barcode
        {
            get { return FBarcode.Trim(); }
            set { FBarcode = value; }
        }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string PositionNumber { get; set; }

        [OldTicketElementName("NettoPriceSt")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string NettoPrice { get; set; }
        [OldTicketElementName("TimeStamp")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Timestamp { get; set; }
        [RescanTicketElement()]
        public string RescanType { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string RescanItem { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string MixedCrateTicketId { get; set; }
        [POSTicketElement()]
        public string ItemProperty { get; set; }
        [OldTicketElementName("ItemId")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string ItemNumber { get; set; }
        [OldTicketElementName("Department")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string DepartmentNumber { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Description { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        public string Discount { get; set; }
        [RescanTicketElement()]
        public string DiscountAmount { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        public string DiscountDescription { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        public string DiscountType { get; set; }
        [OldTicketElementName("HistoricPecPrice")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string HistoricPerPrice { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        public string MarkdownAmount { get; set; }
        [OldTicketElementName("AgeLimitation")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string AgeRestriction { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string ScaleItem { get; set; }
        [RescanTicketElement()]
        public string MixMatches { get; set; }
        /// <summary>
        /// Enabled is not a ticket element. It is marked so the reflective loop skips it, because
        /// setting a string on this bool through SetValue would throw.
        /// </summary>
        [NotSerialized()]
        public bool Enabled { get; set; }
        /// <summary>
        /// Also skipped by the defaulting loop and not assigned by either constructor, so it starts
        /// null.
        /// </summary>
        [NotSerialized()]
        public string EgaisItem { get; set; }

        /// <summary>
        /// The loop sets string.Empty on each property without NotSerialized. Enabled is then set
        /// to true by hand, because the loop skips it and a bool would otherwise start false.
        /// </summary>
        public Item()
        {
            foreach (var m_Property in typeof(Item).GetProperties())
            {
                if (!m_Property.IsDefined(typeof(NotSerialized), false))
                {
                    m_Property.SetValue(this, string.Empty, null);
                }
            }
            Enabled = true;
        }

        /// <summary>
        /// Does not run the parameterless constructor, so only the properties assigned below get
        /// values. String sources such as Barcode, DepartmentNumber, Description and
        /// DiscountDescription are copied as they are, so a null Barcode makes later reads of
        /// Barcode throw.
        /// </summary>
        public Item(TypedItem typedItem)
        {
            this.Origin = ((int)typedItem.Origin).ToString();
            this.Barcode = typedItem.Barcode;
            this.PositionNumber = typedItem.PositionNumber.ToString();
            this.NettoPrice = typedItem.NettoPrice.ToString();
            this.Timestamp = typedItem.Timestamp.ToString("yyyyMMddHHmmss");
            this.RescanType = typedItem.RescanType.ToString();
            // RescanItem and ItemProperty are written as numeric codes by casting to int.
            // TypedItem parses them back with int.Parse.
            this.RescanItem = ((int)typedItem.RescanItem).ToString();
            this.ItemProperty = ((int)typedItem.ItemProperty).ToString();
            this.ItemNumber = typedItem.ItemNumber.ToString();
            this.DepartmentNumber = typedItem.DepartmentNumber;
            this.Description = typedItem.Description;
            this.Discount = typedItem.Discount.ToString();
            this.DiscountAmount = typedItem.DiscountAmount.ToString();
            this.DiscountDescription = typedItem.DiscountDescription;
            // Joins the discount types with commas: [3, 7] becomes "3,7", and an empty list
            // becomes "". TypedItem splits on the same comma to rebuild the list.
            List<string> check = new List<string>();
            foreach (var val in typedItem.DiscountType)
                check.Add(val.ToString());
            this.DiscountType = string.Join(",", check.ToArray());
            this.HistoricPerPrice = typedItem.HistoricPerPrice.ToString();
            this.MarkdownAmount = typedItem.MarkDownAmount.ToString();
            this.AgeRestriction = typedItem.AgeRestriction.ToString();
            this.ScaleItem = typedItem.ScaleItem.ToString();
            this.MixMatches = typedItem.MixMatches.ToString();
            this.Enabled = typedItem.Enabled;
            this.MixedCrateTicketId = typedItem.MixedCrateTicketId.ToString();
        }
    }
}
