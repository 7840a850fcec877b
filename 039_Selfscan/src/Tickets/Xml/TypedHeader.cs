/*
 * Holds a ticket header with real types (enum, dates, ints and bools) and converts from the
 * string-based Header by parsing each element. The parameterless constructor gives a self-scan
 * header stamped with the current local time, with zeroed numbers and false flags. The Header
 * constructor reverses what Header's own constructor writes.
 */
using Selfscan.DTO;
using System;

namespace Selfscan.Tickets.Xml
{
    [Serializable]
    public class TypedHeader
    {
        public Origins Origin { get; set; }
        public DateTime CreateDate { get; set; }
        public int StoreNumber { get; set; }
        public int ScannerWallNumber { get; set; }
        public int PositionNumber { get; set; }
        public int SelfscannerNumber { get; set; }
        public string CardNumber { get; set; }
        public string CustomerLanguage { get; set; }
        public int TransactionNumber { get; set; }
        public string PersonnelNumber { get; set; }
        public bool RescanForced { get; set; }
        public bool ResendAfterNoRescan { get; set; }
        public bool ResendAfterRescan { get; set; }
        public bool FullRescan { get; set; }
        public DateTime Timestamp { get; set; }

        public bool HasValidPersonnelNumber()
        {
            return TicketHelper.HasNonZeroes(PersonnelNumber);
        }

        public string ShoppingTripId { get; set; }
        public string ShoppingTripStatus { get; set; }
        /// <summary>
        /// CustomerLanguage, ShoppingTripId and ShoppingTripStatus are not set here and start null.
        /// </summary>
        public TypedHeader()
        {
            this.Origin = Origins.SELF_SCAN;
            CreateDate = DateTime.Now;
            StoreNumber = 0;
            ScannerWallNumber = 0;
            PositionNumber = 0;
            TransactionNumber = 0;
            SelfscannerNumber = 0;
            CardNumber = String.Empty;
            PersonnelNumber = String.Empty;
            RescanForced = false;
            ResendAfterNoRescan = false;
            ResendAfterRescan = false;
            FullRescan = false;
            Timestamp = DateTime.Now;
        }
        /// <summary>
        /// Malformed input throws. Trim throws on a null element, Convert.ToInt32 throws
        /// FormatException on empty or non-numeric text, and ParseExact accepts only yyyy-MM-dd for
        /// CreateDate and yyyyMMddHHmmss for Timestamp. PositionNumber goes through
        /// TicketHelper.ToInt32 instead of Convert.ToInt32.
        /// </summary>
        public TypedHeader(Header header)
        {
            // The cast accepts any integer, including one with no named Origins member.
            Origin = (Origins)Convert.ToInt32(header.Origin.Trim());

            CreateDate = DateTime.ParseExact(header.CreateDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            StoreNumber = Convert.ToInt32(header.StoreNumber.Trim());
            ScannerWallNumber = Convert.ToInt32(header.ScannerWallNumber.Trim());
            PositionNumber = TicketHelper.ToInt32(header.PositionNumber.Trim());
            TransactionNumber = Convert.ToInt32(header.TransactionNumber.Trim());
            SelfscannerNumber = Convert.ToInt32(header.SelfscannerNumber.Trim());
            CardNumber = header.CardNumber.Trim();
            PersonnelNumber = header.PersonnelNumber.Trim();
            RescanForced = TicketHelper.ToBool(header.RescanForced);
            ResendAfterNoRescan = TicketHelper.ToBool(header.ResendAfterNoRescan);
            ResendAfterRescan = TicketHelper.ToBool(header.ResendAfterRescan);
            FullRescan = TicketHelper.ToBool(header.FullRescan);
            Timestamp = DateTime.ParseExact(header.Timestamp, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
