/*
 * Value converter that turns an HTML string into a styled ISpanned for Android text views by
 * calling Html.FromHtml.
 */
using System;
using System.Globalization;
using Android.Text;
using MvvmCross.Converters;

namespace Velrenia.MyScan.Shared.Droid.Converters
{
    public class SpannedFromHtmlValueConverter : MvxValueConverter<string, ISpanned>
    {
        protected override ISpanned Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return Html.FromHtml(value);
        }
    }
}
