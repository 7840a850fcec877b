/*
 * Formats a Version using a translated format string looked up on every call, passing Major,
 * Minor, Build and Revision as placeholders 0 to 3. Build and Revision are -1 if the Version was
 * created without them.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using MvvmCross.Localization;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.Droid.Converters
{
    public class VersionStringValueConverter : MvxValueConverter<Version, string>
    {
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

        protected override string Convert(Version version, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format(TextSource.GetText(TranslationKeys.AboutVersionFormat), version.Major, version.Minor, version.Build, version.Revision);
        }
    }
}
