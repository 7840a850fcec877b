/*
 * Gives each mobile screen's view model, and one resume-trip service, the commands that move the
 * user between screens, and builds the drawer menu. The constructor hands the inherited
 * RegisterFlowFrom one callback per type; each callback receives an instance and fills its command
 * properties with lambdas that call the MvvmCross navigation service. FlowFromBaseBarcodeScanning
 * and FlowFromBaseDrawerLayout add the command sets that several screens share. State is shared
 * through Session.Instance (cart items, selected item id, customer id) and shared preferences
 * (server URI, store id, terms acceptance). The accept handler on the terms screen writes the
 * acceptance flag and version, and the continue handler on the how-to screen reads them back to
 * pick the next screen.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Velrenia.MyScan.Mobile.Services
{
    /// <summary>
    /// necessary UIFlowService for Android and iOS
    /// </summary>
    public class MobileUIFlowService : UIFLowService
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ISettingsService _settingsService;
        private readonly ISharedPreferencesService _sharedPreferencesService;
        private readonly IApplicationInformation _applicationInformation;
        private static readonly BasketState[] _basketStatesHowToContinueToWelcome = { BasketState.Any, BasketState.NothingScannedYet, BasketState.Open };

        public MobileUIFlowService(IMvxNavigationService navigationService, ISettingsService settingsService, ISharedPreferencesService sharedPreferencesService, IApplicationInformation applicationInformation)
        {
            // Each dependency is checked before the registration calls below, so the command
            // lambdas can use these fields without null checks.
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            _settingsService = settingsService ?? throw new ArgumentNullException(nameof(settingsService));
            _sharedPreferencesService = sharedPreferencesService ?? throw new ArgumentNullException(nameof(sharedPreferencesService));
            _applicationInformation = applicationInformation ?? throw new ArgumentNullException(nameof(applicationInformation));

            // Runs after all four fields are assigned, because every registered lambda reads them.
            RegisterFlowsForViewModels();
            RegisterFlowsForServices();
        }

        private void RegisterFlowsForServices()
        {
            // The target here is a service, not a view model. It gets plain MvxCommand wrappers
            // around async lambdas, so executing a command returns before navigation finishes.
            RegisterFlowFrom<MobileSharedPrefsResumeTripService>(instance =>
            {
                instance.GoToRescanScreenCommand = new MvxCommand<RescanParamsModel>(async (par1) => await _navigationService.Navigate<RescanScreenViewModel, RescanParamsModel>(par1));
                // Choosing another store first wipes the saved server URI and store id, then opens
                // store selection. The returned navigation task is not awaited.
                instance.GoToSetStoreScreenCommand = new MvxCommand(
                () =>
                {
                    ClearStoreData();
                    _navigationService.Navigate<SetStoreViewModel>();
                });
                instance.GoToCartScreenCommand = new MvxCommand(async () => await _navigationService.Navigate<CartScreenViewModel>());
                instance.GoToWelcomeScreenCommand = new MvxCommand(async () => await _navigationService.Navigate<WelcomeScreenViewModel>());
            });
        }

        private void RegisterFlowsForViewModels()
        {
            // Discard and the settings-side card command both return to settings. A card set
            // during first-run setup continues to the terms screen.
            RegisterFlowFrom<SetCustomerViewModel>(instance =>
            {
                instance.DiscardCommand = new MvxAsyncCommand(
                    async () =>
                    {
                        await _navigationService.Navigate<SettingsViewModel>();
                    });
                instance.CustomerCardSetCommand = new MvxAsyncCommand(
                    async () =>
                    {
                        await _navigationService.Navigate<TermsAndConditionsScreenViewModel>();
                    });
                instance.SettingsCustomerCardSetCommand = new MvxAsyncCommand(
                   async () =>
                   {
                       await _navigationService.Navigate<SettingsViewModel>();
                   });
                instance.UseScanner = (scannerInput) =>
                    Task.Run(() => _navigationService.Navigate<MobileScannerDialogViewModel, ScannerInput, ScannerResult>(scannerInput));
            });

            RegisterFlowFrom<MobileScannerDialogViewModel>(instance =>
            {
                instance.DiscardCommand = new MvxAsyncCommand(
                    async () =>
                    {
                        // Cancelling closes the dialog with a Canceled result rather than none, so
                        // an awaiting UseScanner caller still gets a ScannerResult to inspect.
                        await _navigationService.Close(instance, new ScannerResult(ScannerResultState.Canceled));
                    });
            });

            RegisterFlowFrom<TermsAndConditionsScreenViewModel>(instance =>
            {
                // The basket state is read when the command executes, not when it is registered.
                // The null-conditional chain turns a missing instance, engine or basket into
                // default(BasketState) instead of throwing.
                instance.AcceptCommand = new MvxAsyncCommand(async () => await HandleAcceptCommandOnTermsAndConditionsScreen(instance?.CoreAppEngine?.Basket?.BasketState ?? default(BasketState)));
            });

            RegisterFlowFrom<TermsAndConditionsMenuScreenViewModel>(instance =>
            {
                instance.CloseCommand = new MvxAsyncCommand(
                    async () =>
                    {
                        await _navigationService.Close(instance);
                    });
            });

            RegisterFlowFrom<SetStoreViewModel>(instance =>
            {
                // Once the chosen location is applied, the flow continues to the welcome screen.
                instance.LocationAppliedInCore = new MvxAsyncCommand(async () =>
                {
                    await _navigationService.Navigate<WelcomeScreenViewModel>();
                });
                instance.UseScanner = (scannerInput) =>
                        Task.Run(() => _navigationService.Navigate<MobileScannerDialogViewModel, ScannerInput, ScannerResult>(scannerInput));

                // Store selection gets the drawer menu but none of the barcode-scanning commands.
                FlowFromBaseDrawerLayout(instance);
            });


            RegisterFlowFrom<CartItemViewModel>(instance =>
            {
                // Navigation carries no parameter here; the row's id is written to
                // Session.Instance.SelectedItemId before the details screen is opened.
                instance.GoToItemDetailsScreenCommand = new MvxAsyncCommand(async () => { Session.Instance.SelectedItemId = instance.Id; await _navigationService.Navigate<ItemDetailsScreenViewModel>(); });
                instance.GoToCouponsScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<CouponsScreenViewModel>());
            });

            RegisterFlowFrom<CartScreenViewModel>(instance =>
            {
                // Despite its name, this command goes to the cart screen again when the session
                // cart has items (see NavigateToWelcomeOrCartScreen).
                instance.GoToWelcomeScreenCommand = new MvxAsyncCommand(async () => await NavigateToWelcomeOrCartScreen());
                instance.GoToItemDetailsScreenCommand = new MvxAsyncCommand<ItemAddedEventArgs>(async (ItemAddedEventArgs args) => await _navigationService.Navigate<ItemDetailsScreenViewModel, ItemAddedEventArgs>(args));
                instance.GoToCouponsScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<CouponsScreenViewModel>());
                instance.GoToEotInformationScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<EndOfTripInformationScreenViewModel>());
                FlowFromBaseBarcodeScanning(instance);
            });


            RegisterFlowFrom<EndOfTripInformationScreenViewModel>(instance =>
            {
                // The tuple from the end-of-trip information screen is forwarded to the cart
                // screen unchanged.
                instance.GoToCartScreenCommand = new MvxAsyncCommand<Tuple<ItemAddedEventArgs, bool>>(async (par1) => await _navigationService.Navigate<CartScreenViewModel, Tuple<ItemAddedEventArgs, bool>>(par1));
                FlowFromBaseBarcodeScanning(instance);
            });

            RegisterFlowFrom<EndOfTripScreenViewModel>(instance =>
            {
                instance.DiscardCommand = new MvxAsyncCommand(
                    async () =>
                    {
                        // Leaving the end-of-trip screen drops the saved store, so the next trip
                        // starts at store selection.
                        ClearStoreData();
                        await _navigationService.Navigate<SetStoreViewModel>();

                    });
            });

            RegisterFlowFrom<RescanScreenViewModel>(instance =>
            {
                instance.DiscardCommand = new MvxAsyncCommand(
                    async () =>
                    {
                        // Same reset as on the end-of-trip screen: the saved store is cleared
                        // before store selection opens.
                        ClearStoreData();
                        await _navigationService.Navigate<SetStoreViewModel>();

                    });
            });

            RegisterFlowFrom<CouponDetailViewModel>(instance =>
            {
                instance.GoBackToCouponsScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Close(instance));
            });

            RegisterFlowFrom<CouponsScreenViewModel>(instance =>
            {
                instance.GoToWelcomeOrCartScreenCommand = new MvxAsyncCommand(async () => await NavigateToWelcomeOrCartScreen());
                instance.GoToItemDetailsScreenCommand = new MvxAsyncCommand<ItemAddedEventArgs>(async (ItemAddedEventArgs args) => await _navigationService.Navigate<ItemDetailsScreenViewModel, ItemAddedEventArgs>(args));
                instance.CouponSelectedCommand = new MvxAsyncCommand<CouponItemViewModel>(
                    async (CouponItemViewModel couponItemViewModel) =>
                    {
                        // Only the coupon model is passed on, not the list's item view model.
                        await _navigationService.Navigate<CouponDetailViewModel, Core.Coupons.Coupon>(couponItemViewModel.Model);
                    });
                FlowFromBaseBarcodeScanning(instance);
            });

            RegisterFlowFrom<ItemDetailsScreenViewModel>(instance =>
            {
                instance.DiscardCommand = new MvxAsyncCommand(async () => await NavigateToWelcomeOrCartScreen());
                instance.GoToWelcomeOrCartScreenCommand = new MvxAsyncCommand(async () => await NavigateToWelcomeOrCartScreen());
                instance.GoToCouponsScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<CouponsScreenViewModel>());
                // Opens another item details screen with the new item's arguments from within the
                // current one.
                instance.GoToiOSItemDetailsScreenCommand = new MvxAsyncCommand<ItemAddedEventArgs>(async (ItemAddedEventArgs args) => await _navigationService.Navigate<ItemDetailsScreenViewModel, ItemAddedEventArgs>(args));
                instance.GoToEotInformationScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<EndOfTripInformationScreenViewModel>());
                FlowFromBaseBarcodeScanning(instance);
            });

            RegisterFlowFrom<ItemDetailsExtraViewModel>(instance =>
            {
                instance.DisplayAdvertisementCommand = new MvxAsyncCommand<AdvertisementArgs>(async (AdvertisementArgs args) => await _navigationService.Navigate<AdvertisementdisplayViewModel, AdvertisementArgs>(args));
            });
            RegisterFlowFrom<WelcomeScreenViewModel>(instance =>
            {
                // The tuple parameter is passed through to the cart screen exactly as received.
                instance.GoToCartScreenCommand = new MvxAsyncCommand<Tuple<ItemAddedEventArgs, bool>>(async (par1) => await _navigationService.Navigate<CartScreenViewModel, Tuple<ItemAddedEventArgs, bool>>(par1));
                instance.GoToCouponsScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<CouponsScreenViewModel>());
                FlowFromBaseBarcodeScanning(instance);
            });

            RegisterFlowFrom<SettingsViewModel>(instance =>
            {
                instance.GoToLanguageScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<LanguageSettingViewModel>());
                instance.GoToSetCustomerScreenViewCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<SetCustomerViewModel>());
                instance.GoToSetStoreScreenViewCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<SetStoreViewModel>());
                instance.GoToCurrentEndPointScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<CurrentStoreDataViewModel>());
                instance.UseScanner = (scannerInput) =>
                            Task.Run(() => _navigationService.Navigate<MobileScannerDialogViewModel, ScannerInput, ScannerResult>(scannerInput));
            });

            RegisterFlowFrom<LanguageSettingViewModel>(instance =>
            {
                instance.BackCommand = new MvxAsyncCommand(async () => await _navigationService.Close(instance));
            });

            RegisterFlowFrom<AboutScreenViewModel>(instance =>
            {
                instance.CloseCommand = new MvxAsyncCommand(async () => await _navigationService.Close(instance));
            });

            RegisterFlowFrom<TermsAndConditionsDataProtectionScreenViewModel>(instance =>
            {
                instance.CloseCommand = new MvxAsyncCommand(async () => await _navigationService.Close(instance));
            });

            RegisterFlowFrom<CurrentStoreDataViewModel>(instance =>
            {
                instance.DiscardCommand = new MvxAsyncCommand(async () => await _navigationService.Close(instance));
                instance.UseScanner = (scannerInput) => Task.Run(() => _navigationService.Navigate<MobileScannerDialogViewModel, ScannerInput, ScannerResult>(scannerInput));
            });

            // These four commands match the four entries that SetMobileMenuItems adds, except that
            // settings is reached here directly.
            RegisterFlowFrom<SideMenuTableViewModel>(instance =>
            {
                instance.GoToAboutScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<AboutScreenViewModel>());
                instance.GoToSettingsScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<SettingsViewModel>());
                instance.GoToAGBScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<TermsAndConditionsMenuScreenViewModel>());
                instance.GoToDataprotectionScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<TermsAndConditionsDataProtectionScreenViewModel>());
            });

            RegisterFlowFrom<PackagingTypeSelectionPopupViewModel>(instance =>
            {
                // The packaging popups use MvxCommand rather than MvxAsyncCommand, so executing a
                // command does not wait for the close or navigation to finish.
                instance.CloseCommand = new MvxCommand(async () => await _navigationService.Close(instance));
                instance.GoToSingleBottlesCommand = new MvxCommand<PackagingCrateSelectionPopupViewModelParamModel>(async (args) => await _navigationService.Navigate<PackagingSingleBottlesQuantitySelectionPopupViewModel, PackagingCrateSelectionPopupViewModelParamModel>(args));
                // The partial-crate and full-crate commands open the same crate popup. Any
                // difference between them comes only from the parameter model they pass on.
                instance.GoToPartialCrateCommand = new MvxCommand<PackagingCrateSelectionPopupViewModelParamModel>(async (args) => await _navigationService.Navigate<PackagingCrateSelectionPopupViewModel, PackagingCrateSelectionPopupViewModelParamModel>(args));
                instance.GoToFullCrateCommand = new MvxCommand<PackagingCrateSelectionPopupViewModelParamModel>(async (args) => await _navigationService.Navigate<PackagingCrateSelectionPopupViewModel, PackagingCrateSelectionPopupViewModelParamModel>(args));
            });

            RegisterFlowFrom<PackagingSingleBottlesQuantitySelectionPopupViewModel>(instance =>
            {
                // The lambda drops the Task that Close returns, so completion and any failure are
                // not observed here.
                instance.CloseCommand = new MvxCommand(() => _navigationService.Close(instance));
                // Returning to type selection hands the PackagingRequiredEventArgs back to a new
                // instance of that popup.
                instance.GoToPackagingTypeSelectionCommand = new MvxCommand<PackagingRequiredEventArgs>((args) => _navigationService.Navigate<PackagingTypeSelectionPopupViewModel, PackagingRequiredEventArgs>(args));
            });

            RegisterFlowFrom<PackagingCrateSelectionPopupViewModel>(instance =>
            {
                instance.CloseCommand = new MvxCommand(() => _navigationService.Close(instance));
                instance.GoToSingleBottlesQuantitySelectionCommand = new MvxCommand<PackagingCrateSelectionPopupViewModelParamModel>(async (args) => await _navigationService.Navigate<PackagingSingleBottlesQuantitySelectionPopupViewModel, PackagingCrateSelectionPopupViewModelParamModel>(args));

            });

            RegisterFlowFrom<PackagingCrateConfirmationPopupViewModel>(instance =>
            {
                instance.CloseCommand = new MvxCommand(async () => await _navigationService.Close(instance));
                instance.GoToPackagingCrateSelectionCommand = new MvxCommand<PackagingCrateSelectionPopupViewModelParamModel>(async (args) => await _navigationService.Navigate<PackagingCrateSelectionPopupViewModel, PackagingCrateSelectionPopupViewModelParamModel>(args));
            });

            RegisterFlowFrom<HowToScreenViewModel>(instance =>
            {
                // Which screen follows the how-to screen depends on the stored customer and terms
                // state; see HandleContinueCommandOnHowToScreen.
                instance.ContinueCommand = new MvxAsyncCommand(async () => await HandleContinueCommandOnHowToScreen());
                instance.GoToFirstScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<HowToViewPagerViewModel>());
            });
        }

        private void ClearStoreData()
        {
            // Both keys are overwritten with empty strings, not removed, so later reads get ""
            // rather than their defaults.
            _sharedPreferencesService.Put(SharedPreferencesKeysConstants.ServerUri, string.Empty);
            _sharedPreferencesService.Put(SharedPreferencesKeysConstants.StoreId, string.Empty);
        }

        /// <summary>
        /// The call to FlowFromBaseDrawerLayout at the end only compiles because
        /// BaseBasketAwareViewModel derives from BaseDrawerLayoutViewModel. So every scanning
        /// screen also gets the drawer menu.
        /// </summary>
        private void FlowFromBaseBarcodeScanning<ViewModelType>(ViewModelType instance)
            where ViewModelType : BaseBasketAwareViewModel
        {
            instance.GoToEotScreenCommand = new MvxAsyncCommand(async () => await _navigationService.Navigate<EndOfTripScreenViewModel>());
            instance.GoToRescanScreenCommand = new MvxAsyncCommand<RescanParamsModel>(async (par1) => await _navigationService.Navigate<RescanScreenViewModel, RescanParamsModel>(par1));
            instance.GoToPackagingTypeSelectionCommand = new MvxAsyncCommand<PackagingRequiredEventArgs>(async (args) => await _navigationService.Navigate<PackagingTypeSelectionPopupViewModel, PackagingRequiredEventArgs>(args));
            // This one is a non-async MvxCommand, unlike its siblings, so execution returns before
            // the popup opens.
            instance.GoToSingleBottlesCommand = new MvxCommand<PackagingCrateSelectionPopupViewModelParamModel>(async (args) => await _navigationService.Navigate<PackagingSingleBottlesQuantitySelectionPopupViewModel, PackagingCrateSelectionPopupViewModelParamModel>(args));
            FlowFromBaseDrawerLayout(instance);
        }

        private void FlowFromBaseDrawerLayout<ViewModelType>(ViewModelType instance)
            where ViewModelType : BaseDrawerLayoutViewModel
        {
            // Each call replaces the MenuItems collection with a new one, so re-registering an
            // instance does not duplicate entries.
            SetMobileMenuItems(instance);
            instance.NavigateToMenuItemCommand = new MvxAsyncCommand<MenuItem>(async (MenuItem par1) =>
            {
                // Menu items without a target type do nothing when tapped. All four items built in
                // SetMobileMenuItems have a target type.
                if (par1.ViewModelType != null)
                {
                    await _navigationService.Navigate(par1.ViewModelType);
                }
            });
        }

        /// <summary>
        /// A null or empty session cart opens the welcome screen. A cart with, say, 3 items opens
        /// the cart screen instead.
        /// </summary>
        private async Task NavigateToWelcomeOrCartScreen()
        {
            if (Session.Instance.CartItems != null && Session.Instance.CartItems.Any())
            {
                await _navigationService.Navigate<CartScreenViewModel>();
            }
            else
            {
                await _navigationService.Navigate<WelcomeScreenViewModel>();
            }
        }

        private async Task HandleAcceptCommandOnTermsAndConditionsScreen(BasketState basketState)
        {
            // The flag and the app version code are stored before navigating.
            // HandleContinueCommandOnHowToScreen compares that version with the running app, so
            // the terms are asked for again after a version change.
            _sharedPreferencesService.Put(SharedPreferencesKeysConstants.TermsAndConditionsAccepted, true);
            _sharedPreferencesService.Put(SharedPreferencesKeysConstants.TermsAndConditionsAcceptedVersion, _applicationInformation.AppVersionCode);

            // Example: a basket in NothingScannedYet (in the array) with an empty cart goes to the
            // welcome screen. A state not in the array goes to store selection.
            if (_basketStatesHowToContinueToWelcome.Contains(basketState))
            {
                await NavigateToWelcomeOrCartScreen();
            }
            else
            {
                await _navigationService.Navigate<SetStoreViewModel>();
            }
        }

        /// <summary>
        /// Returns the navigation tasks directly instead of awaiting them. The order of checks is:
        /// no saved customer opens customer setup; a customer with terms not accepted or accepted
        /// under another version opens the terms screen; otherwise store selection opens.
        /// </summary>
        private Task HandleContinueCommandOnHowToScreen()
        {
            if (_settingsService.LoadCustomerId(out var customerIdStr))
            {
                // The loaded customer id is put into the session before any branch, so the terms
                // or store screen that follows can rely on it being set.
                Session.Instance.CustomerId = customerIdStr;
                // If nothing is stored, the acceptance flag defaults to false and the version
                // defaults to "". A first run with a saved customer therefore goes to the terms
                // screen.
                if (_sharedPreferencesService.Get(SharedPreferencesKeysConstants.TermsAndConditionsAccepted, false)
                    && (!_applicationInformation.HasAppVersionChanged(_sharedPreferencesService.Get(SharedPreferencesKeysConstants.TermsAndConditionsAcceptedVersion, ""))))
                {
                    return _navigationService.Navigate<SetStoreViewModel>();
                }
                else
                {
                    return _navigationService.Navigate<TermsAndConditionsScreenViewModel>();
                }
            }
            else
            {
                return _navigationService.Navigate<SetCustomerViewModel>();
            }
        }

        /// <summary>
        /// A null instance is skipped, leaving its menu untouched. Names are looked up through the
        /// instance's TextSource, so they follow that text source's language at the moment the menu
        /// is built.
        /// </summary>
        private void SetMobileMenuItems(BaseDrawerLayoutViewModel instance)
        {
            if (instance != null)
            {

                instance.MenuItems = new ObservableCollection<MenuItem>();
                instance.MenuItems.Add(new MenuItem
                {
                    Name = instance.TextSource.GetText(TranslationKeys.MenuItemSettings),
                    ImageSource = "ic_action_settings",
                    ViewModelType = typeof(SettingsViewModel)
                });
                instance.MenuItems.Add(new MenuItem
                {
                    Name = instance.TextSource.GetText(TranslationKeys.MenuItemAbout),
                    ImageSource = "ic_action_about",
                    ViewModelType = typeof(AboutScreenViewModel)
                });
                // The terms and data protection entries reuse the about icon; only settings has
                // its own.
                instance.MenuItems.Add(new MenuItem
                {
                    Name = instance.TextSource.GetText(TranslationKeys.MenuItemTermsAndConditions),
                    ImageSource = "ic_action_about",
                    ViewModelType = typeof(TermsAndConditionsMenuScreenViewModel)
                });
                instance.MenuItems.Add(new MenuItem
                {
                    Name = instance.TextSource.GetText(TranslationKeys.MenuItemDataProtection),
                    ImageSource = "ic_action_about",
                    ViewModelType = typeof(TermsAndConditionsDataProtectionScreenViewModel)
                });
            }
        }

    }
}
