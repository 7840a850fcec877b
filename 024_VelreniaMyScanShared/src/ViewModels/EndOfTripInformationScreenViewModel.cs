/*
 * Backs the end-of-trip information screen with localized texts for the information message and
 * its two buttons. It also sets a footer scan instruction at construction and shows the camera
 * button only on devices that are not enterprise devices. While events are registered, each basket
 * ItemAdded publishes a progress-popup dismissal. Once the popup transition ends, it runs the cart
 * navigation command with the event arguments and false.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Exceptions;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class EndOfTripInformationScreenViewModel : BaseBasketAwareViewModel
    {
        public string HeaderTitle => TextSource.GetText(TranslationKeys.HeaderTitle);
        public override bool HasMenu => true;
        public bool OpenCameraButtonVisibility => !IsEnterpriseDevice;
        public string InformationText => TextSource.GetText("eot_information_screen_text");
        public string BackButtonText => TextSource.GetText("eot_information_screen_back_button_text");
        public string ContinueEotButtonText => TextSource.GetText("eot_information_screen_continue_eot_button_text");

        public IMvxAsyncCommand ContinueEOTCommand { get; set; }
        public IMvxAsyncCommand<Tuple<ItemAddedEventArgs, bool>> GoToCartScreenCommand { get; set; }

        public EndOfTripInformationScreenViewModel(
            IMvxMessenger messenger,
            IUIFlowService uiFlowService,
            ISoftScanButtonBindService softButtonVisibility,
            IErrorHandlerService errorHandlerService)
            : base(messenger, uiFlowService, softButtonVisibility, errorHandlerService)
        {
            // This is assigned once per instance in the constructor rather than looked up in a
            // getter on each read.
            ScanInstructions = TextSource.GetText("scan_eot_barcode_footer");
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            // Subscription is skipped when no engine is present, and UnRegisterEvents applies the
            // same check so the detach mirrors the attach.
            if (CoreAppEngine != null)
            {
                CoreAppEngine.Basket.ItemAdded += OnItemAdded;
            }
        }

        protected override void UnRegisterEvents()
        {
            if (CoreAppEngine != null)
            {
                CoreAppEngine.Basket.ItemAdded -= OnItemAdded;
            }

            base.UnRegisterEvents();
        }

        protected override void OnItemAdded(object sender, ItemAddedEventArgs e)
        {
            base.OnItemAdded(sender, e);

            // The null-conditional call lets the popup close without navigating when no cart
            // command has been assigned.
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(popupTransitionCompletedAction: () => { GoToCartScreenCommand?.Execute(Tuple.Create(e, false)); })));
        }
    }
}
