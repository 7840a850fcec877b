/*
 * Backs the terms and conditions acceptance screen. It exposes the texts, wires two
 * platform-specific decline commands to delegates set from outside, and decides once, in the
 * constructor, whether acceptance is already on record. AcceptCommand is not assigned here.
 */
using MvvmCross.Plugin.Messenger;
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Utils;
using MvvmCross.Plugin.JsonLocalization;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class TermsAndConditionsScreenViewModel : BaseViewModel
    {
        public IMvxAsyncCommand AcceptCommand { get; set; }

        public IMvxCommand DeclineCommand { get; set; }

        public IMvxCommand DeclineCommandAndroid { get; set; }

        public delegate void CancelCommandDelegate();

        public CancelCommandDelegate DeclineDelegateAndroid { get; set; }

        public CancelCommandDelegate DeclineDelegateIOS { get; set; }
        
        public string TermsAndConditionsTitleText => TextSource.GetText("termsAndConditions_screen_Title");

        public string AcceptButtonText => TextSource.GetText("termsAndConditions_screen_Accept");

        public string DeclineButtonText => TextSource.GetText("termsAndConditions_screen_Decline");

        public string DeclineMessage => TextSource.GetText("termsAndConditions_declineDialog_message");

        public bool AreTermsAndConditionsAccepted { get; }

        public string HeaderTitle => TextSource.GetText("termsAndConditions_screen_HeaderTitle");

        public string Content => TextSource.GetText("terms_and_conditions_screen_information_text");

        public string ContentIos => TextSource.GetText("terms_and_conditions_screen_information_text_ios");

        public TermsAndConditionsScreenViewModel(IUIFlowService uiFlowService, IApplicationInformation applicationInformation) : base(uiFlowService)
        {
            // Both commands are created before the enterprise early return, so they exist in both
            // paths. Each one calls its delegate directly, so the delegate must be assigned before
            // the command runs.
            DeclineCommand = new MvxCommand(() =>
            {
                DeclineDelegateIOS();
            });

            DeclineCommandAndroid = new MvxCommand(() =>
            {
                DeclineDelegateAndroid();
            });

            // Enterprise devices skip the stored-preference check and count as accepted.
            if (Session.Instance.IsEnterpriseDevice)
            {
                AreTermsAndConditionsAccepted = true;
                return;
            }

            // True only when the stored accepted flag (default false) is set and
            // HasAppVersionChanged reports no change against the stored accepted version (default
            // empty). For example, a stored flag of true with a version check that returns true
            // gives false.
            AreTermsAndConditionsAccepted = SharedPreferencesService.Get<bool>(SharedPreferencesKeysConstants.TermsAndConditionsAccepted, false)
                && !applicationInformation.HasAppVersionChanged(SharedPreferencesService.Get<string>(SharedPreferencesKeysConstants.TermsAndConditionsAcceptedVersion, string.Empty));
        }
    }
}
