/*
 * Holds a ticket header as strings, one per XML element, each tagged with the ticket formats that
 * include it and, where it changed, its older element name. The parameterless constructor fills
 * every property with an empty string through reflection. The TypedHeader constructor formats
 * typed values into text, and TypedHeader's own constructor parses that text back. The date,
 * timestamp and number formats written here must therefore match what that side reads.
 */
using System;

namespace Selfscan.Tickets.Xml
{
    [Serializable]
    public class Header
    {
        [OldTicketElementName("RecordOrigin")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Origin { get; set; }

        [OldTicketElementName("Date")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string CreateDate { get; set; }
        [RescanTicketElement()]
        public string RescanForced { get; set; }
        [RescanTicketElement()]
        public string FullRescan { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string StoreNumber { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string ScannerWallNumber { get; set; }

        [OldTicketElementName("TransActionNumber")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string TransactionNumber { get; set; }
        [RescanTicketElement()]
        public string PositionNumber { get; set; }

        [OldTicketElementName("ScannerNumberSt")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string SelfscannerNumber { get; set; }

        [OldTicketElementName("SuperCardNumber")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string CardNumber { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [RescanTicketElement()]
        [POSTicketElement()]
        public string CustomerLanguage { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        public string PersonnelNumber { get; set; }
        [OldTicketElementName("TimeStamp")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Timestamp { get; set; }
        [RescanTicketElement()]
        public string ResendAfterRescan { get; set; }
        [RescanTicketElement()]
        public string ResendAfterNoRescan { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        public string ShoppingTripId { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        public string ShoppingTripStatus { get; set; }
        /// <summary>
        /// Delegates to TicketHelper.HasNonZeroes on the untrimmed string. TypedHeader runs the
        /// same check on its trimmed copy.
        /// </summary>
        public bool HasValidPersonnelNumber()
        {
            return TicketHelper.HasNonZeroes(PersonnelNumber);
        }

        /// <summary>
        /// Sets string.Empty by reflection on each public property lacking NotSerialized. The check
        /// keeps SetValue from being handed a string for a property of another type, which would
        /// throw.
        /// </summary>
        public Header()
        {
            foreach (var m_Property in typeof(Header).GetProperties())
            {
                if (!m_Property.IsDefined(typeof(NotSerialized), false))
                {
                    m_Property.SetValue(this, string.Empty, null);
                }
            }
        }

        public Header(TypedHeader typedHeader)
        {
            // Casting to int writes the Origins value as its numeric code, which TypedHeader turns
            // back into the enum with Convert.ToInt32 and a cast.
            this.Origin = ((int)typedHeader.Origin).ToString();
            // CreateDate keeps only the date, as yyyy-MM-dd, while Timestamp below keeps the full
            // time as yyyyMMddHHmmss. TypedHeader parses each with exactly these patterns, so
            // changing one side breaks the other.
            this.CreateDate = typedHeader.CreateDate.ToString("yyyy-MM-dd");
            this.StoreNumber = typedHeader.StoreNumber.ToString();
            this.ScannerWallNumber = typedHeader.ScannerWallNumber.ToString();
            this.PositionNumber = typedHeader.PositionNumber.ToString();
            this.SelfscannerNumber = typedHeader.SelfscannerNumber.ToString();
            // String values are copied as they are, so a null passes through. TypedHeader's
            // parameterless constructor leaves CustomerLanguage, ShoppingTripId and
            // ShoppingTripStatus null, and such a header carries those nulls here.
            this.CardNumber = typedHeader.CardNumber;
            this.CustomerLanguage = typedHeader.CustomerLanguage;
            this.PersonnelNumber = typedHeader.PersonnelNumber;
            this.TransactionNumber = typedHeader.TransactionNumber.ToString();
            // These three flags are written as "T" or "F". FullRescan below uses bool.ToString and
            // becomes "True" or "False". TypedHeader reads all four back through
            // TicketHelper.ToBool.
            this.RescanForced = typedHeader.RescanForced ? "T" : "F";
            this.ResendAfterNoRescan = typedHeader.ResendAfterNoRescan ? "T" : "F";
            this.ResendAfterRescan = typedHeader.ResendAfterRescan ? "T" : "F";            
            this.FullRescan = typedHeader.FullRescan.ToString();
            this.Timestamp = typedHeader.Timestamp.ToString("yyyyMMddHHmmss");
            this.ShoppingTripId = typedHeader.ShoppingTripId;
            this.ShoppingTripStatus = typedHeader.ShoppingTripStatus;
        }
    }
}
