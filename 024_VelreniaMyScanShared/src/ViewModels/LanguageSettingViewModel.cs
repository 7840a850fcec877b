/*
 * Lets the user switch the app language: the text provider is switched first, then the session's
 * stored language, and the screen then leaves through BackCommand.
 */
using Velrenia.MyScan.Shared.Enums;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Commands;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class LanguageSettingViewModel : BaseViewModel
    {
        public IMvxAsyncCommand BackCommand { get; set; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.SettingsLanguageHeaderTitle);

        public Languages CurrentLanguage => Session.Instance.CurrentLanguage;

        public LanguageSettingViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
        }

        public void SetLanguage(Languages language)
        {
            SetTextProviderBuilderLanguage(language);

            Session.Instance.CurrentLanguage = language;

            // BackCommand is assigned from outside and must be set before SetLanguage is called.
            BackCommand.Execute();
        }
    }
}
