/*
 * Holds a ticket footer as plain strings, one per XML element, and builds that text form from a
 * TypedFooter. Each property carries attributes that tag which ticket formats list the element
 * and, where given, the element's older name. The parameterless constructor fills every property
 * with an empty string through reflection, so a fresh footer has no nulls. The TypedFooter
 * constructor formats each typed value into text instead: enums become their numeric codes and the
 * timestamp becomes a fixed 14-digit string.
 */
using System;

namespace Selfscan.Tickets.Xml
{
    /// <summary>
    /// Every property is a string, including amounts, counts, times and flags. The typed form of
    /// the same data is TypedFooter, and the second constructor converts from it.
    /// </summary>
    [Serializable]
    public class Footer
    {
        /// <summary>
        /// Holds the numeric code of the origin enum rather than its name, because the TypedFooter
        /// constructor casts it to int before formatting.
        /// </summary>
        [OldTicketElementName("RecordOrigin")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Origin { get; set; }
        [RescanTicketElement()]
        public string PositionNumber { get; set; }
        [OldTicketElementName("VoidEditItems")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [RescanTicketElement()]
        public string VoidedItems { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string PosNumber { get; set; }
        [POSTicketElement()]
        public string PosTransactionNumber { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [RescanTicketElement()]
        public string ErrorScans { get; set; }
        [OldTicketElementName("TotalAmountLormevex")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [RescanTicketElement()]
        public string TotalAmountSelfscan { get; set; }
        [POSTicketElement()]
        public string TotalAmountPos { get; set; }
        [OldTicketElementName("TimeStamp")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string Timestamp { get; set; }
        [RescanTicketElement()]
        public string AgeLimitation { get; set; }
        [RescanTicketElement()]
        public string MissingSoftLinks { get; set; }
        [OldTicketElementName("TotalNumberOfItems")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [POSTicketElement()]
        [RescanTicketElement()]
        public string NumberOfItems { get; set; }
        [RescanTicketElement()]
        public string SubTotal { get; set; }
        [RescanTicketElement()]
        public string ShoppingTimeInMinutes { get; set; }
        [RescanTicketElement()]
        public string UnknownArticles { get; set; }
        [RescanTicketElement()]
        public string ScanButtonPushedButNoScanCount { get; set; }
        [RescanTicketElement()]
        public string TimeLastItemAndEOTInMinutes { get; set; }
        [RescanTicketElement()]
        public string SubTotalTimeRelation { get; set; }
        [RescanTicketElement()]
        public string NumberOfItemsTimeRelation { get; set; }
        [OldTicketElementName("PointsBefore")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [RescanTicketElement()]
        public string LoyaltyPointBalance { get; set; }
        [OldTicketElementName("PointsEarned")]
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        [RescanTicketElement()]
        public string LoyaltyPointChange { get; set; }
        [FenratroMyScanTicketElement()]
        public string LoyaltyPointFree { get; set; }
        [FenratroMyScanTicketElement()]
        public string LoyaltyPointBonus { get; set; }
        [RescanTicketElement()]
        public string EmployeeNumber { get; set; }
        [RescanTicketElement()]
        public string RequestForSupportUnscannedItems { get; set; }
        [RescanTicketElement()]
        public string TerminalIP { get; set; }
        /// <summary>
        /// Like Origin, this holds the numeric code of TypedFooter's Rescan enum.
        /// </summary>
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        public string Rescan { get; set; }
        [RescanTicketElement()]
        public string RescanAction { get; set; }
        [RescanTicketElement()]
        public string RescanReason { get; set; }
        [RescanTicketElement()]
        public string PriceLine { get; set; }
        [RescanTicketElement()]
        public string EOTType { get; set; }
        [MyScanTicketElement()]
        [FenratroMyScanTicketElement()]
        public string RescanRequired { get; set; }
        /// <summary>
        /// The eight Rescan settings from here down are filled from nullable typed values. They are
        /// set only when a value is present.
        /// </summary>
        [RescanTicketElement()]
        public string RescanPercentage { get; set; }
        [RescanTicketElement()]
        public string RescanPercentageAmount { get; set; }
        [RescanTicketElement()]
        public string RescanSkipAllowed { get; set; }
        [RescanTicketElement()]
        public string RescanAbortAllowed { get; set; }
        [RescanTicketElement()]
        public string RescanMinimalCount { get; set; }
        [RescanTicketElement()]
        public string RescanMaximalCount { get; set; }
        [RescanTicketElement()]
        public string RescanMinimalAmount { get; set; }
        [RescanTicketElement()]
        public string RescanMaximalAmount { get; set; }

        /// <summary>
        /// Assigns string.Empty by reflection to each public property not marked NotSerialized, so
        /// reading any element of a new footer gives "" rather than null. The marker check matters
        /// because SetValue with a string on a property of another type throws ArgumentException.
        /// Every property here is a string and none is marked, so all of them are filled.
        /// </summary>
        public Footer()
        {
            foreach (var m_Property in typeof(Footer).GetProperties())
            {
                if (!m_Property.IsDefined(typeof(NotSerialized), false))
                {
                    m_Property.SetValue(this, string.Empty, null);
                }
            }
        }

        /// <summary>
        /// Converts each typed value to its text form. This constructor does not chain to the
        /// parameterless one, so a property it leaves unassigned, or skips because the source is
        /// null, stays null rather than empty.
        /// </summary>
        public Footer(TypedFooter typedFooter)
        {
            // Casting to int first makes the text the enum's numeric value. For example, a member
            // whose value is 2 is written as "2", not as its name.
            this.Origin = ((int)typedFooter.Origin).ToString();
            this.PositionNumber = typedFooter.PositionNumber.ToString();
            this.VoidedItems = typedFooter.VoidedItems.ToString();
            this.PosNumber = typedFooter.PosNumber.ToString();
            this.PosTransactionNumber = typedFooter.PosTransactionNumber.ToString();
            this.ErrorScans = typedFooter.ErrorScans.ToString();
            this.TotalAmountSelfscan = typedFooter.TotalAmountSelfscan.ToString();
            this.TotalAmountPos = typedFooter.TotalAmountPos.ToString();
            this.NumberOfItems = typedFooter.NumberOfItems.ToString();
            this.UnknownArticles = typedFooter.UnknownArticles.ToString();
            this.AgeLimitation = typedFooter.AgeLimitation.ToString();
            this.MissingSoftLinks = typedFooter.MissingSoftLinks.ToString();
            this.SubTotal = typedFooter.SubTotal.ToString();
            // These four values are formatted with the invariant culture, so their text does not
            // change with the current thread's culture.
            this.ShoppingTimeInMinutes = typedFooter.ShoppingTimeInMinutes.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.ScanButtonPushedButNoScanCount = typedFooter.ScanButtonPushedButNoScanCount.ToString();
            this.TimeLastItemAndEOTInMinutes = typedFooter.TimeLastItemAndEOTInMinutes.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.SubTotalTimeRelation = typedFooter.SubTotalTimeRelation.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.NumberOfItemsTimeRelation = typedFooter.NumberOfItemsTimeRelation.ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.LoyaltyPointBalance = typedFooter.LoyaltyPointBalance.ToString();
            this.LoyaltyPointChange = typedFooter.LoyaltyPointChange.ToString();
            this.LoyaltyPointFree = typedFooter.LoyaltyPointFree.ToString();
            this.LoyaltyPointBonus = typedFooter.LoyaltyPointBonus.ToString();
            // EmployeeNumber, TerminalIP, RescanAction and PriceLine are already strings on the
            // typed side and are copied as they are, null included.
            this.EmployeeNumber = typedFooter.EmployeeNumber;
            this.RequestForSupportUnscannedItems = typedFooter.RequestForSupportUnscannedItems.ToString();
            this.TerminalIP = typedFooter.TerminalIP;
            // Rescan and RescanReason are written as numeric enum codes by the same int cast used
            // for Origin.
            this.Rescan = ((int)typedFooter.Rescan).ToString();
            this.RescanAction = typedFooter.RescanAction;
            this.RescanReason = ((int)typedFooter.RescanReason).ToString();
            this.PriceLine = typedFooter.PriceLine;
            this.EOTType = typedFooter.EOTType.ToString();
            // Each nullable setting is written only when HasValue is true. Otherwise the property
            // keeps null, since the empty-string defaults of the parameterless constructor never
            // ran.
            if (typedFooter.RescanPercentage != null)
                this.RescanPercentage = typedFooter.RescanPercentage.Value.ToString();
            if (typedFooter.RescanPercentageAmount != null)
                this.RescanPercentageAmount = typedFooter.RescanPercentageAmount.Value.ToString();
            if (typedFooter.RescanSkipAllowed != null)
                this.RescanSkipAllowed = typedFooter.RescanSkipAllowed.Value.ToString();
            if (typedFooter.RescanAbortAllowed != null)
                this.RescanAbortAllowed = typedFooter.RescanAbortAllowed.Value.ToString();
            if (typedFooter.RescanMinimalCount != null)
                this.RescanMinimalCount = typedFooter.RescanMinimalCount.Value.ToString();
            if (typedFooter.RescanMaximalCount != null)
                this.RescanMaximalCount = typedFooter.RescanMaximalCount.Value.ToString();
            if (typedFooter.RescanMinimalAmount != null)
                this.RescanMinimalAmount = typedFooter.RescanMinimalAmount.Value.ToString();
            if (typedFooter.RescanMaximalAmount != null)
                this.RescanMaximalAmount = typedFooter.RescanMaximalAmount.Value.ToString();
            // Written as 14 digits with no separators: year, month, day, hour, minute and second.
            // TypedHeader and TypedItem parse their own timestamps with this same pattern through
            // ParseExact.
            this.Timestamp = typedFooter.Timestamp.ToString("yyyyMMddHHmmss");
        }
    }
}
