using MvvmCross.Commands;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// The end of a finished trip: its texts, and the session cleared of the trip (the customer stays).
    /// </summary>
    public class EndOfTripScreenViewModel : BaseViewModel
    {
        public EndOfTripScreenViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            Session.ClearButKeepCustomerId();
        }

        public IMvxAsyncCommand DiscardCommand { get; set; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.EndOfTripScreenHeaderTitle);

        public string InformationText1 => TextSource.GetText(TranslationKeys.EndOfTripScreenInformationText1);

        public string InformationText2 => TextSource.GetText(TranslationKeys.EndOfTripScreenInformationText2);

        public string InformationText3 => TextSource.GetText(TranslationKeys.EndOfTripScreenInformationText3);

        public string InformationTextAlternative => TextSource.GetText(TranslationKeys.EndOfTripScreenInformationTextAlternative);

        public override string DiscardButtonText => TextSource.GetText(TranslationKeys.EndOfTripScreenDiscardButtonText);
    }
}
