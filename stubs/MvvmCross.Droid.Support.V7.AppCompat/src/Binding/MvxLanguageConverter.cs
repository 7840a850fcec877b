/*
 * Stand-in for MvvmCross.Localization.MvxLanguageConverter: the text of a key (the converter parameter) from
 * the language binder it converts, as local:MvxLang bindings use it.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;

namespace MvvmCross.Localization
{
    public class MvxLanguageConverter : MvxValueConverter<IMvxLanguageBinder, string>
    {
        protected override string Convert(IMvxLanguageBinder value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.GetText((string)parameter);
        }
    }
}
