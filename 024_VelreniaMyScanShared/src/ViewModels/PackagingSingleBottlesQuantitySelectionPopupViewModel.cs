/*
 * Lets the user choose how many bottles to record for a packaging, from 1 up to a maximum that
 * depends on the flow. Prepare resolves the maximum and the matching packaging, fills the list of
 * selectable counts and defaults the choice to 1; the picker reports changes through
 * SelectionChanged. OK records a completion message with the chosen count and closes through
 * CloseCommand. The message is published when the view disappears and then cleared, and
 * ViewDestroy publishes it only if it is still pending, so it goes out once; the scanner is off
 * while the popup is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.ViewModels;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class PackagingSingleBottlesQuantitySelectionPopupViewModel : BaseViewModel,
        IMvxViewModel<PackagingCrateSelectionPopupViewModelParamModel>
    {
        private PackagingRequiredCompletedMessage _packagingRequiredCompletedMessage;
        private PackagingCrateSelectionPopupViewModelParamModel _packagingCrateSelectionArgs;
        private Packaging _packaging;
        /// <summary>
        /// Filled in Prepare; the picker binds to it through SelectableValuesList.
        /// </summary>
        MvxObservableCollection<int> _selectableValuesList = new MvxObservableCollection<int>();
        private int _selectedQuantity;
        private IBarcodeScannerService _barcodeScannerService;
        private IBarcodeScannerService BarcodeScannerService => _barcodeScannerService ?? (_barcodeScannerService = Mvx.IoCProvider.Resolve<IBarcodeScannerService>());
        private string _productName;

        public IMvxCommand OkCommand { get; set; }
        public IMvxCommand CloseCommand { get; set; }
        public IMvxCommand<PackagingRequiredEventArgs> GoToPackagingTypeSelectionCommand { get; set; }

        public string OkButtonLabel => TextSource.GetText(TranslationKeys.GenericOk);
        public string Title => TextSource.GetText(TranslationKeys.PackagingSelectQuantityPopupTitle);
        public string ProductLabel => TextSource.GetText(TranslationKeys.PackagingSelectionPopupProductLabel);
        public int MinValueToBeSelected => 1;//The user have to select at least 1 bottle

        public int MaxValueToBeSelected { get; set; }

        public string ProductName
        {
            get => _productName;
            set
            {
                _productName = value;
                RaisePropertyChanged(() => ProductName);
            }
        }

        public MvxObservableCollection<int> SelectableValuesList
        {
            get
            {
                return _selectableValuesList;
            }
            set
            {
                _selectableValuesList = value;
                RaisePropertyChanged(() => SelectableValuesList);
            }
        }

        /// <summary>
        /// A new command is built on each read; it stores the picked count, and SetProperty
        /// notifies only when the value changes.
        /// </summary>
        public virtual ICommand SelectionChanged => new MvxCommand<int>(item =>
                {
                    SelectedQuantity = item;
                });

        public int SelectedQuantity
        {
            get
            {
                return _selectedQuantity;
            }
            set
            {
                SetProperty(ref _selectedQuantity, value);
            }
        }

        public PackagingSingleBottlesQuantitySelectionPopupViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            OkCommand = new MvxCommand(() =>
            {
                // Always marks an option as chosen, passing on the incoming flow and the packaging
                // resolved in Prepare, which may be null when no packaging matched.
                _packagingRequiredCompletedMessage = new PackagingRequiredCompletedMessage(sender: this,
                       hasSelectedOption: true,
                       barcode: _packagingCrateSelectionArgs.PackagingRequiredEventArgs.Barcode,
                       packagingTypeFlow: _packagingCrateSelectionArgs.PackagingTypeFlow,
                       packaging: _packaging,
                       numberOfBottles: SelectedQuantity);
                CloseCommand.Execute();
            });
        }

        public void Prepare(PackagingCrateSelectionPopupViewModelParamModel parameter)
        {
            ProductName = parameter.PackagingRequiredEventArgs.Item?.LongDescription ?? parameter.PackagingRequiredEventArgs.Item?.ShortDescription ?? parameter.PackagingRequiredEventArgs.Item?.Barcode;
            _packagingCrateSelectionArgs = parameter;
            // The default maximum comes from the session's spinner limit, and the packaging is
            // looked up with a capacity equal to it.
            MaxValueToBeSelected = Session.Instance.MaxValueItemsSelectionSpinner;
            _packaging = parameter.PackagingRequiredEventArgs.AvailablePackagings.FirstOrDefault(p => p.Type == GetPackagingType(parameter.PackagingTypeFlow) && p.Capacity == MaxValueToBeSelected);
            SelectedQuantity = 1;

            if (parameter.PackagingTypeFlow == PackagingTypeFlow.Multipack)
            {
                MaxValueToBeSelected = Session.Instance.MaxValueItemsSelectionSpinner;
            }
            else if (parameter.PackagingTypeFlow == PackagingTypeFlow.Crate)
            {
                // For crates the maximum is the bottle count handed over by the crate picker,
                // which is that crate's capacity, and it must not be null here. The packaging is
                // looked up again against it: a 20 crate gives a maximum of 20 and finds the
                // container of capacity 20.
                MaxValueToBeSelected = _packagingCrateSelectionArgs.NumberOfBottles.Value;
                _packaging = parameter.PackagingRequiredEventArgs.AvailablePackagings.FirstOrDefault(p => p.Type == GetPackagingType(parameter.PackagingTypeFlow) && p.Capacity == MaxValueToBeSelected);
            }
            else if (parameter.PackagingTypeFlow != PackagingTypeFlow.Multipack &&
                     parameter.PackagingTypeFlow != PackagingTypeFlow.Crate)
            {
                // Every flow other than Crate ends up with the session's spinner limit.
                MaxValueToBeSelected = Session.Instance.MaxValueItemsSelectionSpinner;
            }

            // Range(start, count) yields count values from start, so with the minimum 1 and a
            // maximum of 20 this adds 1 through 20.
            SelectableValuesList.AddRange(Enumerable.Range(MinValueToBeSelected, MaxValueToBeSelected).ToList());
        }

        /// <summary>
        /// Translates a flow into the packaging type it looks up; any flow not listed, such as
        /// FullCrate, is treated as single bottle.
        /// </summary>
        public PackagingType GetPackagingType(PackagingTypeFlow packagingTypeFlow)
        {
            switch (packagingTypeFlow)
            {
                case PackagingTypeFlow.SingleBottles:
                    return PackagingType.SingleBottle;
                case PackagingTypeFlow.Crate:
                    return PackagingType.Container;
                case PackagingTypeFlow.Multipack:
                    return PackagingType.Multipack;
                default:
                    return PackagingType.SingleBottle;
            }
        }

        public override void ViewAppeared()
        {
            BarcodeScannerService.DisableBarcodeScanner();
            base.ViewAppeared();
        }

        public override void ViewDisappeared()
        {
            BarcodeScannerService.EnableBarcodeScanner();
            if (_packagingRequiredCompletedMessage != null)
            {
                NotificationService.Publish(_packagingRequiredCompletedMessage);
                // Clearing the field keeps ViewDestroy from publishing the same message a second
                // time.
                _packagingRequiredCompletedMessage = null;
            }
            base.ViewDisappeared();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // A message is still set here only if the view was destroyed without disappearing
            // after OK.
            if (_packagingRequiredCompletedMessage != null)
            {
                NotificationService.Publish(_packagingRequiredCompletedMessage);
            }

            base.ViewDestroy(viewFinishing);
        }
    }
}
