/*
 * Supplies the title, header, body and close-button text for a read-only terms screen. It reuses
 * the same text keys as TermsAndConditionsScreenViewModel but has no accept or decline handling,
 * and CloseCommand is left for outside code to assign.
 */
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Services;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class TermsAndConditionsMenuScreenViewModel : BaseViewModel
    {
        public IMvxAsyncCommand CloseCommand { get; set; }
        public string TermsAndConditionsTitleText => TextSource.GetText("termsAndConditions_screen_Title");
        public string CloseButtonText => TextSource.GetText(TranslationKeys.GenericCloseMessage);
        public string HeaderTitle => TextSource.GetText("termsAndConditions_screen_HeaderTitle");
        public string Content => TextSource.GetText("terms_and_conditions_screen_information_text");

        public TermsAndConditionsMenuScreenViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
        }
    }
}
