/*
 * Drives a popup that asks which packaging type applies to a scanned item. Prepare stores the
 * event args before display, and ViewAppeared disables the scanner and shows the item's long
 * description. Each button command closes the popup and passes the chosen PackagingTypeFlow plus
 * the original args to a navigation command. Only Cancel builds a
 * PackagingRequiredCompletedMessage, which ViewDestroy publishes, so the other choices publish
 * nothing when the view goes away.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using MvvmCross;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class PackagingTypeSelectionPopupViewModel : BaseViewModel, IMvxViewModel<PackagingRequiredEventArgs>
    {
        /// <summary>
        /// Set by Prepare. Every command and ViewAppeared dereference this field, so Prepare must
        /// run before any of them.
        /// </summary>
        private PackagingRequiredEventArgs _packagingRequiredEventArgs;
        private PackagingRequiredCompletedMessage _packagingRequiredCompletedMessage;
        private IBarcodeScannerService _barcodeScannerService;

        private IBarcodeScannerService BarcodeScannerService
        {
            get
            {
                // Resolved on first use and reused after that.
                return _barcodeScannerService ?? (_barcodeScannerService = Mvx.IoCProvider.Resolve<IBarcodeScannerService>());
            }
        }

        public string PopupTitle => TextSource.GetText(TranslationKeys.PackagingSelectionPopupTitle);

        public string ProductLabel => TextSource.GetText(TranslationKeys.PackagingSelectionPopupProductLabel);

        public string TextInformation => TextSource.GetText(TranslationKeys.PackagingSelectionPopupDescription);

        public string SingleBottlesButtonLabel => TextSource.GetText(TranslationKeys.PackagingTypeSingleBottles);

        public string FullCrateButtonLabel => TextSource.GetText(TranslationKeys.PackagingTypeFullCrate);

        private string _productName;

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; RaisePropertyChanged(() => ProductName); }
        }

        /// <summary>
        /// CloseCommand and the three GoTo commands are not assigned in this class and must be set
        /// from outside. CloseCommand is invoked with ?. and may stay null, while the GoTo commands
        /// are invoked directly and must not be null.
        /// </summary>
        public IMvxCommand CloseCommand { get; set; }

        public IMvxCommand CancelCommand { get; set; }

        public IMvxCommand SingleBottlesCommand { get; set; }

        public IMvxCommand PartialCrateCommand { get; set; }

        public IMvxCommand FullCrateCommand { get; set; }

        public IMvxCommand<PackagingCrateSelectionPopupViewModelParamModel> GoToSingleBottlesCommand { get; set; }

        public IMvxCommand<PackagingCrateSelectionPopupViewModelParamModel> GoToPartialCrateCommand { get; set; }
        public IMvxCommand<PackagingCrateSelectionPopupViewModelParamModel> GoToFullCrateCommand { get; set; }

        public IMvxMessenger MessengerService { get; set; }

        public PackagingTypeSelectionPopupViewModel(IMvxMessenger messenger, IUIFlowService uiFlowService) : base(uiFlowService)
        {
            MessengerService = messenger;

            CancelCommand = new MvxCommand(() =>
            {
                CloseCommand?.Execute();
                // The message is built with false and the SingleBottles flow. It is only stored
                // here and is sent later by ViewDestroy.
                _packagingRequiredCompletedMessage = new PackagingRequiredCompletedMessage(this, false, _packagingRequiredEventArgs.Barcode, PackagingTypeFlow.SingleBottles, null);
            });

            SingleBottlesCommand = new MvxCommand(() =>
            {
                CloseCommand?.Execute();
                GoToSingleBottlesCommand.Execute(new PackagingCrateSelectionPopupViewModelParamModel(PackagingTypeFlow.SingleBottles, _packagingRequiredEventArgs, default));
            });

            PartialCrateCommand = new MvxCommand(() =>
            {
                CloseCommand?.Execute();
                // A partial crate maps to PackagingTypeFlow.Crate. In all three choices the last
                // argument is left at its default value.
                GoToPartialCrateCommand.Execute(new PackagingCrateSelectionPopupViewModelParamModel(PackagingTypeFlow.Crate, _packagingRequiredEventArgs, default));
            });

            FullCrateCommand = new MvxCommand(() =>
            {
                CloseCommand?.Execute();
                GoToFullCrateCommand.Execute(new PackagingCrateSelectionPopupViewModelParamModel(PackagingTypeFlow.FullCrate, _packagingRequiredEventArgs, default));
            });
        }

        public void Prepare(PackagingRequiredEventArgs args)
        {
            _packagingRequiredEventArgs = args;
        }

        public override void ViewAppeared()
        {
            BarcodeScannerService.DisableBarcodeScanner();
            base.ViewAppeared();

            // The cast throws InvalidCastException if Item is not an AbstractItem.
            ProductName = ((AbstractItem)_packagingRequiredEventArgs.Item).LongDescription;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // This field stays null unless Cancel ran, so closing through a packaging choice
            // publishes no completion message.
            if (_packagingRequiredCompletedMessage != null)
            {
                NotificationService.Publish(_packagingRequiredCompletedMessage);
            }

            base.ViewDestroy(viewFinishing);
        }
    }
}
