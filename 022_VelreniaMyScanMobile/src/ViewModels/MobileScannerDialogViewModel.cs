using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.Logging;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// The camera scanner dialog: shows the caller's instructions and closes with the first barcode read,
    /// an error, or (discarded) a cancellation.
    /// </summary>
    public class MobileScannerDialogViewModel : BaseViewModel, IMvxViewModel<ScannerInput, ScannerResult>
    {
        private readonly IMvxNavigationService _navigationService;

        public MobileScannerDialogViewModel(IUIFlowService uiFlowService, IMvxNavigationService navigationService) : base(uiFlowService)
        {
            _navigationService = navigationService;
            BarcodeAvailable = new MvxAsyncCommand<Barcode>(barcode => _navigationService.Close(this, new ScannerResult(ScannerResultState.Success, barcode)));
            ScanningError = new MvxAsyncCommand<string>(OnScanningError);
        }

        public IMvxAsyncCommand DiscardCommand { get; set; }

        public IMvxCommand<Barcode> BarcodeAvailable { get; }

        public IMvxCommand<string> ScanningError { get; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.MobileScannerScreenHeaderTitle);

        public string Instructions { get; private set; }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public void Prepare(ScannerInput parameter)
        {
            Instructions = parameter.Instructions;
        }

        private Task OnScanningError(string message)
        {
            LogService.LogWriter(Tag, "Scanning error: " + message, LogLevel.Error);
            return _navigationService.Close(this, new ScannerResult(ScannerResultState.Error));
        }
    }
}
