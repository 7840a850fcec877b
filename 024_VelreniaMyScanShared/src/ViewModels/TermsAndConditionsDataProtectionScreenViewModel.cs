/*
 * Supplies the title, body and close-button text for a data protection screen, each looked up
 * through TextSource on every read. CloseCommand is settable but not assigned here, so it stays
 * null until outside code sets it.
 */
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Services;


namespace Velrenia.MyScan.Shared.ViewModels
{
    public class TermsAndConditionsDataProtectionScreenViewModel : BaseViewModel
    {
        public IMvxAsyncCommand CloseCommand { get; set; }
        public string HeaderTitle => TextSource.GetText("terms_and_conditions_data_protection_screen_title");
        public string Content => TextSource.GetText("terms_and_conditions_data_protection_screen_information_text");
        public string CloseButtonText => TextSource.GetText(TranslationKeys.GenericCloseMessage);

        public TermsAndConditionsDataProtectionScreenViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
        }
    }
}
