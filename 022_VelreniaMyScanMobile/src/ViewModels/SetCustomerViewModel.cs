using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// Identifies the customer by a scanned or typed customer card, keeps it, and goes on to the terms
    /// (first run) or back to the settings (changing the card there).
    /// </summary>
    public class SetCustomerViewModel : BaseViewModel
    {
        private readonly ISettingsService _settingsService;
        private readonly bool _isOpenedFromSettings;
        private string _cardNumber;

        public SetCustomerViewModel(IUIFlowService uiFlowService, ISettingsService settingsService) : base(uiFlowService)
        {
            _settingsService = settingsService;
            _isOpenedFromSettings = uiFlowService.PreviousViewModel == typeof(SettingsViewModel);
            if (_settingsService.LoadCustomerId(out var customerId))
            {
                _cardNumber = customerId;
            }

            UseCard = new MvxCommand(() => SetCustomer(CardNumber?.Trim(), IsCardNumber(CardNumber?.Trim())));
            ScanCommand = new MvxCommand(() => Mvx.IoCProvider.Resolve<IUserPermissionsService>().IsCameraPermissionGranted(() => _ = ScanCardAsync()));
        }

        public IMvxAsyncCommand DiscardCommand { get; set; }

        public IMvxAsyncCommand CustomerCardSetCommand { get; set; }

        public IMvxAsyncCommand SettingsCustomerCardSetCommand { get; set; }

        public Func<ScannerInput, Task<ScannerResult>> UseScanner { get; set; }

        public IMvxCommand UseCard { get; }

        public IMvxCommand ScanCommand { get; }

        public string CardNumber
        {
            get => _cardNumber;
            set => SetProperty(ref _cardNumber, value);
        }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.SetCustomerScreenHeaderTitle);

        public string TitleText => TextSource.GetText(TranslationKeys.SetCustommerScreenTitleLabel);

        public string InstructionsText => TextSource.GetText(TranslationKeys.SetCustommerScreenInformationLabel);

        public string CardNumberHint => TextSource.GetText(TranslationKeys.SetCustommerScreenCardNumberHint);

        public string ScanButtonText => TextSource.GetText(TranslationKeys.SetCustomerScreenScan);

        public async Task ScanCardAsync()
        {
            var result = await UseScanner(new ScannerInput(InstructionsText));
            if (result?.State == ScannerResultState.Success)
            {
                // Before a store's parameters the parser knows no card definitions: a scanned card then passes as a typed one does.
                SetCustomer(result.Barcode.BarcodeString, result.Barcode is CustomerCardBarcode || (CoreAppEngine == null && IsCardNumber(result.Barcode.BarcodeString)));
            }
        }

        private static bool IsCardNumber(string cardNumber) => !string.IsNullOrEmpty(cardNumber) && cardNumber.All(char.IsDigit);

        private void SetCustomer(string cardNumber, bool isValid)
        {
            if (!isValid)
            {
                NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null, null,
                    TextSource.GetText(TranslationKeys.CustomerCardInvalidTitle),
                    TextSource.GetText(TranslationKeys.CustomerCardInvalidMessage),
                    TextSource.GetText(TranslationKeys.GenericOk))));
                return;
            }

            CardNumber = cardNumber;
            _settingsService.SaveCustomerId(cardNumber);
            Session.Instance.CustomerId = cardNumber;
            (_isOpenedFromSettings ? SettingsCustomerCardSetCommand : CustomerCardSetCommand).Execute();
        }

        public override void ViewDisappearing()
        {
            Session.Instance.PreviousViewModel = GetType();
            base.ViewDisappearing();
        }
    }
}
