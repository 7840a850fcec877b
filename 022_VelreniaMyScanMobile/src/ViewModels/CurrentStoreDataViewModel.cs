using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// Shows the kept store data (server address, store number) and replaces it by a scanned store QR code.
    /// </summary>
    public class CurrentStoreDataViewModel : BaseViewModel
    {
        private readonly IResumeTripService _resumeTripService;
        private string _serverUri;
        private string _storeId;

        public CurrentStoreDataViewModel(IUIFlowService uiFlowService, IResumeTripService resumeTripService) : base(uiFlowService)
        {
            _resumeTripService = resumeTripService;
            _serverUri = SharedPreferencesService.Get(SharedPreferencesKeysConstants.ServerUri, string.Empty);
            _storeId = SharedPreferencesService.Get(SharedPreferencesKeysConstants.StoreId, string.Empty);
            ScanStoreDataQRCodeCommand = new MvxAsyncCommand(ScanStoreDataAsync);
        }

        public IMvxAsyncCommand DiscardCommand { get; set; }

        public Func<ScannerInput, Task<ScannerResult>> UseScanner { get; set; }

        public IMvxAsyncCommand ScanStoreDataQRCodeCommand { get; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.CurrentStoreDataHeaderTitle);

        public string ServerUri
        {
            get => _serverUri;
            set => SetProperty(ref _serverUri, value);
        }

        public string StoreId
        {
            get => _storeId;
            set => SetProperty(ref _storeId, value);
        }

        private async Task ScanStoreDataAsync()
        {
            var result = await UseScanner(new ScannerInput(TextSource.GetText(TranslationKeys.SetStoreInstructionsText)));
            if (result?.State != ScannerResultState.Success)
            {
                return;
            }

            if (!StoreDataParser.TryParseStoreDataFromBarcodeData(result.Barcode, out var store))
            {
                NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null, null,
                    TextSource.GetText(TranslationKeys.SetStoreScreenWrongQRTitle),
                    TextSource.GetText(TranslationKeys.SetStoreScreenWrongQRMessage),
                    TextSource.GetText(TranslationKeys.GenericOk))));
                return;
            }

            _resumeTripService.CacheStoreData(store.StoreId, store.ServerUri);
            ServerUri = store.ServerUri;
            StoreId = store.StoreId;
        }
    }
}
