using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Mobile.Models;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// Picks the store: its QR code gives the server and store number; the app engine is built for it,
    /// the store data is kept and the shopping trip starts.
    /// </summary>
    public class SetStoreViewModel : BaseDrawerLayoutViewModel
    {
        private readonly IMobileAppEngineFactory _appEngineFactory;
        private readonly IResumeTripService _resumeTripService;

        public SetStoreViewModel(IUIFlowService uiFlowService, IMobileAppEngineFactory appEngineFactory, IResumeTripService resumeTripService)
            : base(uiFlowService)
        {
            _appEngineFactory = appEngineFactory;
            _resumeTripService = resumeTripService;
            ScanStoreCommand = new MvxCommand(() => Mvx.IoCProvider.Resolve<IUserPermissionsService>().IsCameraPermissionGranted(() => _ = ScanStoreAsync()));
        }

        public IMvxAsyncCommand LocationAppliedInCore { get; set; }

        public Func<ScannerInput, Task<ScannerResult>> UseScanner { get; set; }

        public IMvxCommand ScanStoreCommand { get; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.SetStoreScreenHeaderTitle);

        public string TitleText => TextSource.GetText(TranslationKeys.SetStoreScreenTitle);

        public async Task ScanStoreAsync()
        {
            var result = await UseScanner(new ScannerInput(TextSource.GetText(TranslationKeys.SetStoreInstructionsText)));
            if (result?.State != ScannerResultState.Success)
            {
                return;
            }

            if (StoreDataParser.TryParseStoreDataFromBarcodeData(result.Barcode, out var store))
            {
                await StartBasketAsync(store);
            }
            else
            {
                ShowAlert(TextSource.GetText(TranslationKeys.SetStoreScreenWrongQRTitle), TextSource.GetText(TranslationKeys.SetStoreScreenWrongQRMessage));
            }
        }

        /// <summary>
        /// Starts the trip in the store whose data was kept last.
        /// </summary>
        public Task StartBasketWithGeolocationDataAsync()
        {
            return StartBasketAsync(new StoreData(
                SharedPreferencesService.Get(SharedPreferencesKeysConstants.ServerUri, string.Empty),
                SharedPreferencesService.Get(SharedPreferencesKeysConstants.StoreId, string.Empty),
                null, null, null, null));
        }

        private async Task StartBasketAsync(StoreData store)
        {
            NotificationService.Publish(new DisplayProgresPopupMessage(this, new DisplayAlertPopupEventArgs(null, null,
                TextSource.GetText(TranslationKeys.SetStoreScreenLoadingTitle),
                TextSource.GetText(TranslationKeys.SetStoreScreenLoadingMessage))));

            if (!await _appEngineFactory.TryCreateAppEngineAsync(store))
            {
                ShowStartFailed(store.StoreId);
                return;
            }

            _resumeTripService.CacheStoreData(store.StoreId, store.ServerUri);
            var basket = Session.CoreAppEngine.Basket;
            basket.Started += OnBasketStarted;
            basket.StartFailed += OnBasketStartFailed;
            basket.Start(new BasketStartData(Session.Instance.CustomerId, Session.Instance.CurrentLanguage.ToString(), store.StoreId));
        }

        private void OnBasketStarted(object sender, BasketStartedEventArgs e)
        {
            UnregisterBasketStartEvents();
            _resumeTripService.CacheResumeBasketData(e.BasketData);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.PosRescanBarcode, string.Empty);
            Session.Instance.StoreBasketData(e.BasketData);
            Session.Instance.StoreName = e.StoreName;
            Session.Instance.StoreNumber = e.BasketData.StoreId;
            Session.Instance.BasketId = e.BasketData.BasketId;
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            LocationAppliedInCore.Execute();
        }

        private void OnBasketStartFailed(object sender, BasketStartFailedEventArgs e)
        {
            UnregisterBasketStartEvents();
            ShowStartFailed(e.BasketData?.StoreId);
        }

        private void ShowStartFailed(string storeId)
        {
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            ShowAlert(TextSource.GetText(TranslationKeys.GenericErrorBasketNotStarted),
                string.Format(TextSource.GetText(TranslationKeys.GenericErrorStartingBasket), storeId));
        }

        private void UnregisterBasketStartEvents()
        {
            if (Session.CoreAppEngine?.Basket != null)
            {
                Session.CoreAppEngine.Basket.Started -= OnBasketStarted;
                Session.CoreAppEngine.Basket.StartFailed -= OnBasketStartFailed;
            }
        }

        private void ShowAlert(string title, string message)
        {
            NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, title, message, TextSource.GetText(TranslationKeys.GenericOk))));
        }
    }
}
