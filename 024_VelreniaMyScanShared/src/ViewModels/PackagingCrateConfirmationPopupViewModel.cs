/*
 * Drives a yes/no popup asking whether loose bottles should go into a crate. Prepare stores the
 * parameters and builds both answer commands; each answer may record a completion message and then
 * closes the popup through CloseCommand, which is supplied from outside. The recorded message is
 * published only when the view model is destroyed, so the answer reaches listeners after the popup
 * is gone, and closing by any other route sends no message. The barcode scanner is disabled while
 * the popup is visible.
 */
using System;
using System.Linq;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class PackagingCrateConfirmationPopupViewModel : BaseViewModel,
        IMvxViewModel<PackagingCrateConfirmationPopupViewModelParamModel>
    {
        private PackagingCrateConfirmationPopupViewModelParamModel _paramModel;
        private PackagingRequiredCompletedMessage _packagingRequiredCompletedMessage;
        /// <summary>
        /// Resolved from the IoC container on first use and then reused.
        /// </summary>
        private IBarcodeScannerService _barcodeScannerService;

        private IBarcodeScannerService BarcodeScannerService =>
            _barcodeScannerService ?? (_barcodeScannerService = Mvx.IoCProvider.Resolve<IBarcodeScannerService>());

        public IMvxCommand NoCommand { get; set; }
        public IMvxCommand YesCommand { get; set; }
        public IMvxCommand CloseCommand { get; set; }
        public IMvxCommand<PackagingCrateSelectionPopupViewModelParamModel> GoToPackagingCrateSelectionCommand { get; set; }

        public PackagingCrateConfirmationPopupViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
        }

        public void Prepare(PackagingCrateConfirmationPopupViewModelParamModel paramModel)
        {
            _paramModel = paramModel;

            YesCommand = new MvxCommand(() =>
            {
                // Crates that can hold all the bottles: containers whose capacity is at least
                // NumberOfBottles. With capacities 6, 12 and 20 and 10 bottles this keeps 12 and
                // 20; if NumberOfBottles is null the lifted comparison is false and the list is
                // empty.
                var packagingTypeCrateList = _paramModel.PackagingRequiredEventArgs
                                                    .AvailablePackagings
                                                    .Where(p => p.Type == PackagingType.Container && p.Capacity >= _paramModel.NumberOfBottles)
                                                    .ToList();

                // With two or more fitting crates the user picks one in the selection popup
                // instead, and no message is recorded here.
                if (packagingTypeCrateList.Count > 1)
                {
                    const PackagingTypeFlow packagingTypeFlow = PackagingTypeFlow.SingleBottles;
                    GoToPackagingCrateSelectionCommand?.Execute(new PackagingCrateSelectionPopupViewModelParamModel(packagingTypeFlow: packagingTypeFlow,
                                                                                                                    packagingRequiredEventArgs: _paramModel.PackagingRequiredEventArgs,
                                                                                                                    numberOfBottles: _paramModel.NumberOfBottles));
                }
                else if (_paramModel?.NumberOfBottles != null)
                {
                    // Zero or one fitting crate: the single match is used, or null when none fits.
                    // With 15 bottles and capacities 6, 12 and 20 only the 20 crate remains.
                    var packagingSelected = packagingTypeCrateList.FirstOrDefault();
                    _packagingRequiredCompletedMessage = new PackagingRequiredCompletedMessage(sender: this,
                                                                                            hasSelectedOption: true,
                                                                                            barcode: _paramModel.PackagingRequiredEventArgs.Barcode,
                                                                                            packagingTypeFlow: PackagingTypeFlow.SingleBottles,
                                                                                            packaging: packagingSelected,
                                                                                            numberOfBottles: _paramModel.NumberOfBottles.Value);
                }

                // Runs in every branch, including after opening the selection popup.
                CloseCommand.Execute();
            });

            NoCommand = new MvxCommand(() =>
            {
                if (_paramModel?.NumberOfBottles != null)
                {
                    // Declining still counts as an answer: the bottles are reported with
                    // Packaging.None.
                    _packagingRequiredCompletedMessage = new PackagingRequiredCompletedMessage(sender: this,
                                                                                               hasSelectedOption: true,
                                                                                               barcode: _paramModel.PackagingRequiredEventArgs.Barcode,
                                                                                               packagingTypeFlow: PackagingTypeFlow.SingleBottles,
                                                                                               packaging: Packaging.None,
                                                                                               numberOfBottles: _paramModel.NumberOfBottles.Value);
                }

                CloseCommand.Execute();
            });
        }

        public override void ViewAppeared()
        {
            BarcodeScannerService.DisableBarcodeScanner();
            base.ViewAppeared();
        }

        public override void ViewDisappeared()
        {
            BarcodeScannerService.EnableBarcodeScanner();
            base.ViewDisappeared();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Publishing here rather than in the commands delays the result until the popup has
            // been torn down.
            if (_packagingRequiredCompletedMessage != null)
            {
                NotificationService.Publish(_packagingRequiredCompletedMessage);
            }

            base.ViewDestroy(viewFinishing);
        }
    }
}
