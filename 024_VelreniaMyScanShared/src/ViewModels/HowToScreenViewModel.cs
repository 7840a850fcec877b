/*
 * Hosts the how-to flow with an uppercased continue label. On its first appearance only, and only
 * on Tile-type devices, it runs the command that opens the first how-to page.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class HowToScreenViewModel : BaseViewModel
    {
        #region Properties
        public IMvxAsyncCommand ContinueCommand { get; set; }
        public IMvxAsyncCommand GoToFirstScreenCommand { get; set; }

        /// <summary>
        /// ToUpper without arguments uses the current culture's casing rules.
        /// </summary>
        public String ContinueButtonTitle => TextSource.GetText(TranslationKeys.HowToScreenContinueButton).ToUpper();

        private bool _gotoFirstScreen;
        #endregion

        public HowToScreenViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            _gotoFirstScreen = true;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // The flag is cleared before the device check, so later appearances never navigate
            // again, whatever the device type.
            if (_gotoFirstScreen)
            {
                _gotoFirstScreen = false;
                if (Session.MobileDeviceType == MobileDeviceType.Tile)
                {
                    GoToFirstScreenCommand.Execute();
                }
            }
        }
    }
}
