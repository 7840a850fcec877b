/*
 * Turns decimal amounts and cent counts into compact Dutch-style currency strings through one
 * shared NumberFormatInfo.
 */
using System;
using System.Globalization;

namespace Velrenia.MyScan.Shared.Formaters
{
    public static class PriceFormater
    {
        private static NumberFormatInfo _numberFormat;

        /// <summary>
        /// The format is built once per process and reused by every call.
        /// </summary>
        static PriceFormater()
        {
            _numberFormat = CreateNumberFormat();
        }

        public static string FormatCents(int cents)
        {
            // Decimal division is exact, so 1999 cents becomes 19.99 before formatting.
            return FormatWhole((decimal)cents / 100);
        }

        public static string FormatWhole(decimal whole)
        {
            // The "C" format uses the adjusted culture. Any spaces in the result are then
            // stripped, so the symbol sits directly against the number.
            return whole.ToString("C", _numberFormat).Replace(" ", "");
        }

        private static NumberFormatInfo CreateNumberFormat()
        {
            // useUserOverride false ignores the device's regional settings. A new CultureInfo is
            // writable, so the lines below can override digits and separators: two decimals, a
            // comma, and no grouping, giving 1234,50 rather than 1.234,50.
            var numberFormat = new CultureInfo("nl-NL", useUserOverride: false).NumberFormat;
            numberFormat.CurrencyDecimalDigits = 2;
            numberFormat.CurrencyDecimalSeparator = ",";
            numberFormat.CurrencyGroupSeparator = "";
            return numberFormat;
        }
    }
}
