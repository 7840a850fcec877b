using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// The rescan the server asked for: the trip ends here (the session keeps only the customer) and the POS
    /// rescan barcode shows (kept, so that a restarted app resumes here) for the staff to scan.
    /// </summary>
    public class RescanScreenViewModel : BaseViewModel, IRescanScreenViewModel, IMvxViewModel<RescanParamsModel>
    {
        public RescanScreenViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            Session.ClearButKeepCustomerId();
            // A screen that Android brings back after the app was ended gets no parameter: the kept barcode shows.
            PosRescanBarcode = SharedPreferencesService.Get(SharedPreferencesKeysConstants.PosRescanBarcode, string.Empty);
        }

        public IMvxAsyncCommand DiscardCommand { get; set; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.HeaderTitle);

        public string InformationText1 => TextSource.GetText(TranslationKeys.RescanScreenInformationText1);

        public string InformationText2 => TextSource.GetText(TranslationKeys.RescanScreenInformationText2);

        public string InformationText3 => TextSource.GetText(TranslationKeys.RescanScreenInformationText3);

        public string PosRescanBarcode { get; set; }

        public void Prepare(RescanParamsModel parameter)
        {
            PosRescanBarcode = parameter?.PosRescanBarcode ?? SharedPreferencesService.Get(SharedPreferencesKeysConstants.PosRescanBarcode, string.Empty);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.PosRescanBarcode, PosRescanBarcode);
        }
    }
}
