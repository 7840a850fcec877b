/*
 * Shows a picker of packaging options for a scanned item and turns the choice into either a
 * completion message or a further quantity popup. Prepare filters the item's available packagings
 * by flow, sets the selection to the first entry and builds one display string per packaging; the
 * picker reports the chosen string back through ItemSelected, which maps it to an index into
 * Packagings. OK then decides by flow what happens next. Any recorded message is published when
 * the view disappears, together with a request to dismiss the progress popup, and the barcode
 * scanner is off while the picker is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class PackagingCrateSelectionPopupViewModel : BaseViewModel,
        IMvxViewModel<PackagingCrateSelectionPopupViewModelParamModel>
    {
        private PackagingCrateSelectionPopupViewModelParamModel _params;

        private PackagingRequiredCompletedMessage _packagingRequiredCompletedMessage;
        private IBarcodeScannerService _barcodeScannerService;
        private IBarcodeScannerService BarcodeScannerService => _barcodeScannerService ?? (_barcodeScannerService = Mvx.IoCProvider.Resolve<IBarcodeScannerService>());

        /// <summary>
        /// Null unless SelectedValue is a valid index into Packagings, so an empty list or
        /// out-of-range index means no selection.
        /// </summary>
        private Packaging _selectedPackaging => SelectedValue.HasValue && Packagings != null && SelectedValue.Value >= 0 && SelectedValue.Value < Packagings.Count ? Packagings[SelectedValue.Value] : null;
        /// <summary>
        /// Matches the string from the picker against DisplayValues and stores its index; the first
        /// equal entry wins, and an unknown string leaves the selection unchanged. A new command
        /// object is built on each read.
        /// </summary>
        public virtual ICommand ItemSelected => new MvxCommand<string>(item =>
        {
            for (var i = 0; i < DisplayValues.Count(); i++)
            {
                if (item == DisplayValues[i])
                {
                    SelectedValue = i;
                    break;
                }
            }
        });

        public string Title => TextSource.GetText(TranslationKeys.PackagingSelectionPopupTitle);

        public string ProductLabel => TextSource.GetText(TranslationKeys.PackagingSelectionPopupProductLabel);

        public string OkButtonLabel => TextSource.GetText(TranslationKeys.GenericOk);

        public List<Packaging> Packagings { get; set; }

        private string _productName;

        /// <summary>
        /// Bounds for the picker: the minimum is 0 and the maximum is the last index of Packagings,
        /// set only when the list is non-empty.
        /// </summary>
        public int MinValueToBeSelected { get; set; }

        public int MaxValueToBeSelected { get; set; }

        /// <summary>
        /// Parallel to Packagings: entry i describes Packagings[i], which is what lets ItemSelected
        /// turn text back into an index.
        /// </summary>
        public string[] DisplayValues { get; set; }

        public IMvxCommand OkCommand { get; set; }
        public IMvxCommand CloseCommand { get; set; }
        public IMvxCommand<PackagingCrateConfirmationPopupViewModelParamModel> GoToPackagingCrateConfirmationCommand { get; set; }
        public IMvxCommand<PackagingCrateSelectionPopupViewModelParamModel> GoToSingleBottlesQuantitySelectionCommand { get; set; }

        public int? SelectedValue { get; set; }

        public string ProductName
        {
            get => _productName;
            set
            {
                _productName = value;
                RaisePropertyChanged(() => ProductName);
            }
        }

        public PackagingCrateSelectionPopupViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            DisplayValues = new string[] { };
            OkCommand = new MvxCommand(OkCommandHandler);
        }

        public void Prepare(PackagingCrateSelectionPopupViewModelParamModel argsModel)
        {
            // Product text falls back from long description to short description to barcode,
            // skipping nulls.
            ProductName = argsModel.PackagingRequiredEventArgs.Item?.LongDescription ?? argsModel.PackagingRequiredEventArgs.Item?.ShortDescription ?? argsModel.PackagingRequiredEventArgs.Item?.Barcode;

            if (argsModel.PackagingTypeFlow == PackagingTypeFlow.SingleBottles)
            {
                // Single bottles may go into any container large enough for all of them, e.g. 8
                // bottles keep containers of capacity 8 or more.
                Packagings = argsModel.PackagingRequiredEventArgs
                    .AvailablePackagings
                    .Where(p => p.Type == PackagingType.Container && p.Capacity >= argsModel.NumberOfBottles)
                    .ToList();
            }
            else if (argsModel.PackagingTypeFlow == PackagingTypeFlow.Crate
                || argsModel.PackagingTypeFlow == PackagingTypeFlow.FullCrate)
            {
                // Crate flows offer full-container packagings regardless of capacity.
                Packagings = argsModel.PackagingRequiredEventArgs
                    .AvailablePackagings
                    .Where(p => p.Type == PackagingType.FullContainer)
                    .ToList();
            }

            // Any other flow leaves Packagings as it was; the selection still defaults to index 0,
            // the first listed option.
            MinValueToBeSelected = 0;
            SelectedValue = 0;
            if (Packagings != null && Packagings.Any())
            {
                MaxValueToBeSelected = Packagings.Count - 1;
            }

            // DisplayValues stays the empty array from the constructor when no packaging matched.
            GetDisplayValuesForPackagingSelection(argsModel);

            _params = argsModel;
        }

        void GetDisplayValuesForPackagingSelection(PackagingCrateSelectionPopupViewModelParamModel argsModel)
        {
            if (Packagings != null && Packagings.Any())
            {
                var displayValueList = new List<string>();
                foreach (var packaging in Packagings)
                {
                    var descriptionText = GetDescription(argsModel, packaging);

                    displayValueList.Add(descriptionText);
                }

                DisplayValues = displayValueList.ToArray();
            }
        }

        private string GetDescription(PackagingCrateSelectionPopupViewModelParamModel argsModel, Packaging packaging)
        {
            // The description's language code is compared case-insensitively with the name of the
            // current language value.
            var packagingDescription = packaging.Descriptions.FirstOrDefault(d => d.Language.ToLower().Equals(Session.Instance.CurrentLanguage.ToString().ToLower()));

            if (packagingDescription != null && packagingDescription.Description != null && packagingDescription.Description.Trim().Length > 0)
            {
                return packagingDescription.Description;
            }

            LogService.LogWriter(Tag, $"For ItemBarcode: {argsModel.PackagingRequiredEventArgs.Barcode?.BarcodeString} for Packaging: {packaging.Type} " +
                $"there is no PackagingDescription for Language: {Session.Instance.CurrentLanguage}.");

            // Fallback order is current language, then "de", then a generic label; the "de" lookup
            // is skipped when it was already the current language.
            if (Session.Instance.CurrentLanguage.ToString().ToLower() != "de")
            {
                var packagingDefaultLanguageDescription = packaging.Descriptions.FirstOrDefault(d => d.Language.ToLower().Equals("de"));

                if (packagingDefaultLanguageDescription != null && packagingDefaultLanguageDescription.Description != null && packagingDefaultLanguageDescription.Description.Trim().Length > 0)
                {
                    return packagingDefaultLanguageDescription.Description;
                }

                LogService.LogWriter(Tag, $"For ItemBarcode: {argsModel.PackagingRequiredEventArgs.Barcode?.BarcodeString} for Packaging: {packaging.Type} " +
                    $"there is no PackagingDescription for Language: de.");
            }

            // Last resort: the translated generic crate word plus capacity, so a 20-bottle crate
            // reads as that word followed by " 20".
            return $"{TextSource.GetText(TranslationKeys.GenericCrate)} {packaging.Capacity}";
        }

        private void OkCommandHandler()
        {
            // FullCrate ends here: the crate itself is reported with zero bottles, and
            // hasSelectedOption is false if nothing valid was selected.
            if (_params.PackagingTypeFlow == PackagingTypeFlow.FullCrate)
            {
                _packagingRequiredCompletedMessage = new PackagingRequiredCompletedMessage(sender: this,
                                                                                            hasSelectedOption: _selectedPackaging != null,
                                                                                            barcode: _params.PackagingRequiredEventArgs.Barcode,
                                                                                            packagingTypeFlow: PackagingTypeFlow.FullCrate,
                                                                                            packaging: _selectedPackaging,
                                                                                            numberOfBottles: 0);
            }
            else if (_params.PackagingTypeFlow == PackagingTypeFlow.Crate && _selectedPackaging != null)
            {
                // Crate continues to the quantity popup, capped at the chosen crate's capacity:
                // choosing a 24 crate allows 1 to 24 bottles. With Crate and no valid selection
                // nothing is recorded and the popup just closes.
                GoToSingleBottlesQuantitySelectionCommand.Execute(new PackagingCrateSelectionPopupViewModelParamModel(packagingTypeFlow: PackagingTypeFlow.Crate,
                                                                                                                       packagingRequiredEventArgs: _params.PackagingRequiredEventArgs,
                                                                                                                       numberOfBottles: _selectedPackaging.Capacity));
            }
            else if (_params.PackagingTypeFlow == PackagingTypeFlow.SingleBottles)
            {
                // Single bottles keep the bottle count from the parameters, or 0 if it was
                // missing.
                _packagingRequiredCompletedMessage = new PackagingRequiredCompletedMessage(sender: this,
                                                                                            hasSelectedOption: _selectedPackaging != null,
                                                                                            barcode: _params.PackagingRequiredEventArgs.Barcode,
                                                                                            packagingTypeFlow: PackagingTypeFlow.SingleBottles,
                                                                                            packaging: _selectedPackaging,
                                                                                            numberOfBottles: _params.NumberOfBottles ?? 0);
            }


            // Runs for every flow, including after navigating on to the quantity popup.
            CloseCommand?.Execute();
        }

        public override void ViewAppeared()
        {
            BarcodeScannerService.DisableBarcodeScanner();
            base.ViewAppeared();
        }

        public override void ViewDisappeared()
        {
            BarcodeScannerService.EnableBarcodeScanner();
            // Asks listeners to close any progress popup, passing arguments whose text fields are
            // all null.
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, null, null, null, null, null, null, null, false)));
            if (_packagingRequiredCompletedMessage != null)
            {
                // The result goes out after the scanner is re-enabled and the progress popup
                // dismissal is requested.
                NotificationService.Publish(_packagingRequiredCompletedMessage);
            }
            base.ViewDisappeared();
        }
    }
}
