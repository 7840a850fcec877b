/*
 * Stand-in for MvvmCross.Plugin.Visibility's converters, which bindings name "Visibility" and
 * "InvertedVisibility": a true bool, or any other value that is not null, shows the view; false or
 * null collapses it (the inverted one the other way round).
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.UI;

namespace MvvmCross.Plugin.Visibility
{
    public class MvxVisibilityValueConverter : MvxValueConverter<object, MvxVisibility>
    {
        protected override MvxVisibility Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsVisible(value) ? MvxVisibility.Visible : MvxVisibility.Collapsed;
        }

        protected static bool IsVisible(object value) => value is bool visible ? visible : value != null;
    }

    public class MvxInvertedVisibilityValueConverter : MvxVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsVisible(value) ? MvxVisibility.Collapsed : MvxVisibility.Visible;
        }
    }
}
