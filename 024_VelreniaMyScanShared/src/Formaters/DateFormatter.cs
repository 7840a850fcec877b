/*
 * Formats a DateTime as day-month-year followed by 24-hour hours and minutes.
 */
using System;

namespace Velrenia.MyScan.Shared.Formaters
{
    public static class DateFormatter
    {
        private const string DateAndTimeFormat = "dd-MM-yyyy HH:mm";

        public static string GetDateTime(this DateTime dateTime)
        {
            return dateTime.ToString(DateAndTimeFormat);
        }
    }
}
