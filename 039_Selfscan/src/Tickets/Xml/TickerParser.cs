/*
 * Turns a footer whose fields arrive as strings into a TypedFooter with integers, decimals,
 * booleans, enums and a DateTime, using the lenient parsers in TicketHelper. The parameterless
 * constructor gives a neutral footer: counters and amounts at zero, text empty, the rescan state
 * at NORESCAN and the timestamp at the current local time. The converting constructor reads every
 * field from the given footer. The rescan limit fields are nullable and keep null when their
 * source string is null or empty, so callers can tell an absent limit from a zero one.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

#region Helper classes
namespace Selfscan.Tickets.Xml
{
    /// <summary>
    /// TypedFooter holds the typed form of one ticket footer. It is marked [Serializable] so the
    /// runtime serializers can persist the instance with its automatic properties.
    /// </summary>
    [Serializable]
    public class TypedFooter
    {

        // Constructor
        public TypedFooter()
        {
            // Neutral defaults for a footer built from nothing. RescanMinimalCount,
            // RescanMaximalCount, RescanMinimalAmount and RescanMaximalAmount are not set here, so
            // they stay null. The other nullable rescan fields get 0 or false.
            Origin = Origins.SELF_SCAN;
            VoidedItems = 0;
            PosNumber = 0;
            PositionNumber = 0;
            PosTransactionNumber = 0;
            Rescan = Rescans.NORESCAN;
            ErrorScans = 0;
            TotalAmountSelfscan = 0;
            TotalAmountPos = 0;
            LoyaltyPointBalance = 0;
            LoyaltyPointChange = 0;
            LoyaltyPointFree = 0;
            LoyaltyPointBonus = 0;
            NumberOfItems = 0;
            UnknownArticles = 0;
            RescanReason = RescanReasons.None;
            RescanAction = string.Empty;
            PriceLine = string.Empty;
            EOTType = 0;
            TerminalIP = string.Empty;
            EmployeeNumber = string.Empty;
            // DateTime.Now is local time, while the converting constructor takes its time from the
            // footer text.
            Timestamp = DateTime.Now; // Current date-time
            AgeLimitation = string.Empty;
            MissingSoftLinks = 0;
            SubTotal = 0;
            ShoppingTimeInMinutes = 0.0M;
            ScanButtonPushedButNoScanCount = 0;
            TimeLastItemAndEOTInMinutes = 0.0M;
            SubTotalTimeRelation = 0.0M;
            NumberOfItemsTimeRelation = 0.0M;
            RequestForSupportUnscannedItems = false;
            RescanPercentage = 0;
            RescanPercentageAmount = 0;
            RescanSkipAllowed = false;
            RescanAbortAllowed = false;
            RescanRequired = false;
        }

        // Constructor from footer
        public TypedFooter(Footer footer)
        {
            // Origin is converted straight with Convert.ToInt32 and cast to the enum. It skips
            // TicketHelper.ToInt32, so an empty value does not fall back to 0.
            Origin = (Origins)Convert.ToInt32(footer.Origin.Trim());
            VoidedItems = TicketHelper.ToInt32(footer.VoidedItems);
            PosNumber = TicketHelper.ToInt32(footer.PosNumber);
            PositionNumber = TicketHelper.ToInt32(footer.PositionNumber);
            PosTransactionNumber = TicketHelper.ToInt32(footer.PosTransactionNumber);
            NumberOfItems = TicketHelper.ToInt32(footer.NumberOfItems);
            UnknownArticles = TicketHelper.ToInt32(footer.UnknownArticles);
            // An empty or blank Rescan code maps to NORESCAN. Otherwise the trimmed digits are
            // parsed and cast, so " 2 " becomes (Rescans)2. The cast does not check that the
            // number is a defined enum member.
            if (!string.IsNullOrEmpty(footer.Rescan.Trim()))
            {
                Rescan = (Rescans)Int32.Parse(footer.Rescan.Trim());
            }
            else
            {
                Rescan = Rescans.NORESCAN;
            }
            // Same rule as Rescan: blank gives RescanReasons.None, anything else is parsed as an
            // integer and cast.
            if (!string.IsNullOrEmpty(footer.RescanReason.Trim()))
            {
                RescanReason = (RescanReasons)Int32.Parse(footer.RescanReason.Trim());
            }
            else
            {
                RescanReason = RescanReasons.None;
            }
            ErrorScans = TicketHelper.ToInt32(footer.ErrorScans);
            TotalAmountSelfscan = TicketHelper.ToInt32(footer.TotalAmountSelfscan);
            TotalAmountPos = TicketHelper.ToInt32(footer.TotalAmountPos);
            LoyaltyPointBalance = TicketHelper.ToInt32(footer.LoyaltyPointBalance);
            LoyaltyPointChange = TicketHelper.ToInt32(footer.LoyaltyPointChange);
            LoyaltyPointFree = TicketHelper.ToInt32(footer.LoyaltyPointFree);
            LoyaltyPointBonus = TicketHelper.ToInt32(footer.LoyaltyPointBonus);
            SubTotal = TicketHelper.ToInt32(footer.SubTotal);
            ScanButtonPushedButNoScanCount = TicketHelper.ToInt32(footer.ScanButtonPushedButNoScanCount);

            ShoppingTimeInMinutes = TicketHelper.ToDecimal(footer.ShoppingTimeInMinutes);
            TimeLastItemAndEOTInMinutes = TicketHelper.ToDecimal(footer.TimeLastItemAndEOTInMinutes);
            SubTotalTimeRelation = TicketHelper.ToDecimal(footer.SubTotalTimeRelation);
            NumberOfItemsTimeRelation = TicketHelper.ToDecimal(footer.NumberOfItemsTimeRelation);
            // PriceLine is copied as is, without the Trim applied to the text fields below.
            PriceLine = footer.PriceLine;
            EOTType = TicketHelper.ToInt32(footer.EOTType);
            MissingSoftLinks = TicketHelper.ToInt32(footer.MissingSoftLinks);
            AgeLimitation = footer.AgeLimitation.Trim();
            EmployeeNumber = footer.EmployeeNumber.Trim();
            RescanAction = footer.RescanAction.Trim();
            TerminalIP = footer.TerminalIP.Trim();
            RequestForSupportUnscannedItems = TicketHelper.ToBool(footer.RequestForSupportUnscannedItems);
            // The timestamp must match exactly fourteen digits: four-digit year, month, day,
            // 24-hour hour, minute and second, with no separators. Any other shape makes
            // ParseExact throw. InvariantCulture keeps the parse independent of the machine's
            // locale.
            Timestamp = DateTime.ParseExact(footer.Timestamp, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            // The optional rescan settings are only assigned when the source string is non-empty.
            // Otherwise the nullable property keeps its initial null, which marks the setting as
            // not supplied.
            if (!string.IsNullOrEmpty(footer.RescanPercentage))
            {
                RescanPercentage = TicketHelper.ToInt32(footer.RescanPercentage);
            }
            if (!string.IsNullOrEmpty(footer.RescanPercentageAmount))
            {
                RescanPercentageAmount = TicketHelper.ToInt32(footer.RescanPercentageAmount);
            }
            if (!string.IsNullOrEmpty(footer.RescanSkipAllowed))
            {
                RescanSkipAllowed = TicketHelper.ToBool(footer.RescanSkipAllowed);
            }
            if (!string.IsNullOrEmpty(footer.RescanAbortAllowed))
            {
                RescanAbortAllowed = TicketHelper.ToBool(footer.RescanAbortAllowed);
            }
            if (!string.IsNullOrEmpty(footer.RescanMinimalCount))
            {
                RescanMinimalCount = TicketHelper.ToInt32(footer.RescanMinimalCount);
            }
            if (!string.IsNullOrEmpty(footer.RescanMaximalCount))
            {
                RescanMaximalCount = TicketHelper.ToInt32(footer.RescanMaximalCount);
            }
            if (!string.IsNullOrEmpty(footer.RescanMinimalAmount))
            {
                RescanMinimalAmount = TicketHelper.ToInt32(footer.RescanMinimalAmount);
            }
            if (!string.IsNullOrEmpty(footer.RescanMaximalAmount))
            {
                RescanMaximalAmount = TicketHelper.ToInt32(footer.RescanMaximalAmount);
            }
            if (!string.IsNullOrEmpty(footer.RescanRequired))
            {
                RescanRequired = TicketHelper.ToBool(footer.RescanRequired);
            }
        }


        // Properties
        public Origins Origin { get; set; }
        public int VoidedItems { get; set; }
        public int PosNumber { get; set; }
        public int PositionNumber { get; set; }
        public Rescans Rescan { get; set; }
        public int ErrorScans { get; set; }
        public int TotalAmountSelfscan { get; set; }
        public int NumberOfItems { get; set; }
        public int UnknownArticles { get; set; }
        public int TotalAmountPos { get; set; }
        public int LoyaltyPointBalance { get; set; } 
        public int LoyaltyPointChange { get; set; }
        public int LoyaltyPointFree { get; set; }
        public int LoyaltyPointBonus { get; set; }
        public int PosTransactionNumber { get; set; }
        public string AgeLimitation { get; set; }
        public int MissingSoftLinks { get; set; }
        public int SubTotal { get; set; }

        public decimal ShoppingTimeInMinutes { get; set; }
        public int ScanButtonPushedButNoScanCount { get; set; }
        public decimal TimeLastItemAndEOTInMinutes { get; set; }
        public decimal SubTotalTimeRelation { get; set; }
        public decimal NumberOfItemsTimeRelation { get; set; }
        public RescanReasons RescanReason { get; set; }
        public string RescanAction { get; set; }
        public string TerminalIP { get; set; }
        public string EmployeeNumber { get; set; }
        public string PriceLine { get; set; }
        public int EOTType { get; set; }
        public bool RequestForSupportUnscannedItems { get; set; }
        /// <summary>
        /// Nullable rescan settings. null means the footer carried no value, unlike 0 or false,
        /// which are real values.
        /// </summary>
        public int? RescanPercentage { get; set; }
        public int? RescanPercentageAmount { get; set; }
        public bool? RescanSkipAllowed { get; set; }
        public bool? RescanAbortAllowed { get; set; }
        public int? RescanMinimalCount { get; set; }
        public int? RescanMaximalCount { get; set; }
        public int? RescanMinimalAmount { get; set; }
        public int? RescanMaximalAmount { get; set; }
        public bool? RescanRequired { get; set; }

        /// <summary>
        /// Filled from the current time by the default constructor, or parsed from the footer's
        /// fourteen-digit stamp.
        /// </summary>
        public DateTime Timestamp { get; set; }

    }

    /// <summary>
    /// Lenient conversions for string-typed ticket fields. A null or empty input gives the type's
    /// zero value instead of an exception.
    /// </summary>
    public class TicketHelper
    {
        /// <summary>
        /// Surrounding whitespace is trimmed before conversion, so " 42 " gives 42. Null or ""
        /// gives 0. Text that is not an integer still throws from Convert.ToInt32.
        /// </summary>
        public static int ToInt32(string s)
        { //use this method for parsing instead of the Convert.ToInt32 to form the necessary validations on the string (trim, empty, ...)
            if (!string.IsNullOrEmpty(s))
                return Convert.ToInt32(s.Trim());
            return 0;
        }

        /// <summary>
        /// The invariant culture fixes the decimal separator to a dot, so "2.5" gives 2.5 whatever
        /// the machine's regional settings. Null or "" gives 0.
        /// </summary>
        public static decimal ToDecimal(string s)
        { //use this method for parsing instead of the Convert.ToDecimal to form the necessary validations on the string (trim, empty, ...)
            if (!string.IsNullOrEmpty(s))
                return Convert.ToDecimal(s.Trim(), System.Globalization.CultureInfo.InvariantCulture); //presume to have a dot as a decimal symbol
            return 0.0M;
        }

        /// <summary>
        /// The input is trimmed and upper-cased, so "t", "T", "true" and " True " all give true.
        /// Every other value, including "1", "Y" and "F", gives false, as do null and "".
        /// </summary>
        public static bool ToBool(string s)
        { //use this method for parsing instead of the Convert.ToBool to form the necessary validations on the string (trim, empty, ...)
            if (!string.IsNullOrEmpty(s))
            {
                var c = s.Trim().ToUpper();
                if ((c == "T") || (c == "TRUE")) //"T" or TRUE
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any character differs from '0'. For example, "0000" gives false,
        /// while "0050" and "0.00" give true because '5' and '.' are not '0'. An empty string has
        /// no characters and gives false. The caller decides whether the text is numeric at all.
        /// </summary>
        public static bool HasNonZeroes(string s)
        { //method for detecting empty (all zeroes) decimal numbers 
            for (int i = 0; i < s.Length; i++) //notice, it doesn't mean that it's a number it gets. It depends on the caller
            {
                if (s[i] != '0')
                    return true;
            }
            return false;
        }

    } //class TicketHelper
    #endregion Helper classes

}
