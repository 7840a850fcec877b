using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Mobile.Utils;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Helpers;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// The settings: change the customer card, language and store data, clear the app's data, and
    /// switch the use of geolocation.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ISettingsService _settingsService;
        private readonly IResumeTripService _resumeTripService;

        public SettingsViewModel(IUIFlowService uiFlowService, IMvxNavigationService navigationService, ISettingsService settingsService, IResumeTripService resumeTripService)
            : base(uiFlowService)
        {
            _navigationService = navigationService;
            _settingsService = settingsService;
            _resumeTripService = resumeTripService;
            ChangeGeolocationStateCommand = new MvxCommand(() => IsGeolocationActive = !IsGeolocationActive);
            ScanLocationQRCodeCommand = new MvxCommand(() => GoToSetStoreScreenViewCommand?.Execute());
        }

        public IMvxAsyncCommand GoToLanguageScreenCommand { get; set; }

        public IMvxAsyncCommand GoToSetCustomerScreenViewCommand { get; set; }

        public IMvxAsyncCommand GoToSetStoreScreenViewCommand { get; set; }

        public IMvxAsyncCommand GoToCurrentEndPointScreenCommand { get; set; }

        public Func<ScannerInput, Task<ScannerResult>> UseScanner { get; set; }

        public IMvxCommand ScanLocationQRCodeCommand { get; }

        public IMvxCommand ChangeGeolocationStateCommand { get; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.SettingsHeaderTitle);

        public string CustomerCard => Session.Instance.CustomerId;

        public bool IsGeolocationActive
        {
            get => SharedPreferencesService.Get(MobileSharedPreferencesKeysConstants.IsGeolocationActive, false);
            set
            {
                SharedPreferencesService.Put(MobileSharedPreferencesKeysConstants.IsGeolocationActive, value);
                RaisePropertyChanged(() => IsGeolocationActive);
            }
        }

        /// <summary>
        /// Clears the app's data: preferences, customer card, trip data, cache and session.
        /// </summary>
        public void Clear()
        {
            SharedPreferencesService.Clear();
            _settingsService.Clear();
            _resumeTripService.ClearResumeTripData();
            CacheManager.Clear();
            SessionSettings.ClearSettings();
            Session.Clear();
        }

        public void CloseCommand()
        {
            _navigationService.Close(this);
        }
    }
}
