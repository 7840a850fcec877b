/*
 * Supplies the side menu's version text, its list of entries and the selection command. Each entry
 * pairs an icon name and translated label with an action that runs one of four navigation
 * commands. The constructor leaves those commands unassigned, and the actions invoke them
 * null-safely. Selecting an entry first publishes DismissSideMenuMessage, then runs the entry's
 * action.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;
using Velrenia.MyScan.Mobile.Messages;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    public class SideMenuTableViewModel:BaseViewModel
    {
        private IMvxMessenger _notificationService;
        private readonly IApplicationInformation _applicationInformation;
        /// <summary>
        /// Fills the translated format with Version's Major, Minor and Build and the app version
        /// code, in that order as format arguments 0 to 3.
        /// </summary>
        public string AppVersion => string.Format(
            this.TextSource.GetText(TranslationKeys.AboutVersionFormat),
            Version.Major, Version.Minor, Version.Build, _applicationInformation.AppVersionCode);

        public IMvxAsyncCommand GoToAboutScreenCommand { get; set; }
        public IMvxAsyncCommand GoToSettingsScreenCommand { get; set; }
        public IMvxAsyncCommand GoToAGBScreenCommand { get; set; }
        public IMvxAsyncCommand GoToDataprotectionScreenCommand { get; set; }

		public ObservableCollection<SideNavigationMenuViewTableItemViewModel> MenuItems
        {
            get
            {
                // A new collection is built on every get, so labels reflect the current
                // translation but item instances are not kept between reads.
                return new ObservableCollection<SideNavigationMenuViewTableItemViewModel>
                {
                    new SideNavigationMenuViewTableItemViewModel
                    {
                        // The header entry has no action, so selecting it only dismisses the menu.
                        ItemIconBundleName = "img_main_logo",
                        ItemDescriptionText = this.TextSource.GetText(TranslationKeys.HeaderTitle),
                        SelectedAction = null
                    },
                    new SideNavigationMenuViewTableItemViewModel
                    {
                        ItemIconBundleName = "img_settings",
                        ItemDescriptionText = this.TextSource.GetText(TranslationKeys.MenuItemSettings),
                        SelectedAction = () => GoToSettingsScreenCommand?.Execute()
                    },
                    new SideNavigationMenuViewTableItemViewModel
                    {
                        ItemIconBundleName = "img_about",
                        ItemDescriptionText = this.TextSource.GetText(TranslationKeys.MenuItemAbout),
                        SelectedAction = () => GoToAboutScreenCommand?.Execute()
                    },
                    new SideNavigationMenuViewTableItemViewModel
                    {
                        ItemIconBundleName = "img_app_tour",
                        ItemDescriptionText = this.TextSource.GetText("termsAndConditions_screen_HeaderTitle"),
                        SelectedAction = () => GoToAGBScreenCommand?.Execute()
                    },
                    new SideNavigationMenuViewTableItemViewModel
                    {
                        ItemIconBundleName = "img_app_tour",
                        ItemDescriptionText = this.TextSource.GetText("terms_and_conditions_data_protection_screen_title"),
                        SelectedAction = () => GoToDataprotectionScreenCommand?.Execute()
                    }
                };
            }
        }

        /// <summary>
        /// Also rebuilt on each access; binding code gets a new command instance every time it
        /// reads the property.
        /// </summary>
        public virtual ICommand ItemSelected => new MvxCommand<SideNavigationMenuViewTableItemViewModel>(
            (item) =>
            {
                // Published before the action runs, so dismissal is requested ahead of any
                // navigation.
                this._notificationService.Publish(new DismissSideMenuMessage(this));
                item.SelectedAction?.Invoke();
            }
        );

        public SideMenuTableViewModel(IUIFlowService uiFlowService, IApplicationInformation applicationInformation) : base(uiFlowService)
        {
            // The messenger comes from the IoC container rather than from the constructor
            // parameters.
            this._notificationService = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            _applicationInformation = applicationInformation;
        }
    }

    /// <summary>
    /// Plain data for one menu row; a null SelectedAction means choosing the row only closes the
    /// menu.
    /// </summary>
    public class SideNavigationMenuViewTableItemViewModel
    {
            public string ItemIconBundleName { get; set; }
            
            public string ItemDescriptionText { get; set; }
            
            public Action SelectedAction { get; set; }
    }
}
