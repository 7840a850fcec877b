/*
 * Routes barcode scans and basket engine events for screens that work with the current basket.
 * Each scan runs on the thread pool. Item barcodes are added to the basket, finish barcodes close
 * the trip, hostess barcodes reset the basket and go back to the identity screen, and invalid
 * barcodes show an alert. CanProcessBarcodeScannedOfTypeItem acts as a gate for item scans:
 * RegisterEvents opens it, an item add in progress closes it, and OnItemAdded or OnAddItemFailed
 * opens it again. Basket outcomes arrive as events subscribed in RegisterEvents and removed in
 * UnRegisterEvents. Most of these handlers dismiss the progress popup and do their navigation in
 * its callback. For packaging, the handler subscribes to a completion message, and that message's
 * handler unsubscribes and adds the item with the chosen packaging.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.BarcodeScanner;
using Velrenia.Logging;
using Velrenia.MyScan.Core;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.ViewModels
{
    /// <summary>
    /// Subclasses get scan dispatch and basket event handling once their lifecycle calls
    /// RegisterEvents, and should call UnRegisterEvents to detach again.
    /// </summary>
    public abstract class BaseBasketAwareViewModel : BaseBarcodeScannerSupportViewModel
    {
        private IUserPermissionsService _userPermissionsService;
        public IMvxCommand ScanButtonCommand;
        /// <summary>
        /// Token for the packaging completion subscription. OnBasketPackagingRequired sets it and
        /// OnPackagingRequiredCompleted uses it to unsubscribe, and each new packaging event
        /// overwrites it.
        /// </summary>
        private MvxSubscriptionToken _packagingRequiredCompletedMessageToken;
        private readonly IErrorHandlerService _errorHandlerService;
        /// <summary>
        /// Holds a finish barcode between the scan and BasketFinish, which reads it and then sets
        /// it back to null.
        /// </summary>
        protected FinishBasketBarcode FinishBasketBarcode;

        // CanProcessBarcode is used only when Barcode is type of ItemBarcode
        private bool _canProcessBarcodeScannedOfTypeItem;
        /// <summary>
        /// Scans are handled on thread pool threads, so two item scans can check the gate at the
        /// same time. This lock makes the check-and-close step happen once, so only one of them
        /// gets through.
        /// </summary>
        private readonly object _itemBarcodeProcessingLock = new object();

        public string NavigationCartButtonTitle => TextSource.GetText(TranslationKeys.NavigationBarCartText);
        public string NavigationCouponsButtonTitle => TextSource.GetText(TranslationKeys.NavigationBarCouponsText);
        public string NavigationEotButtonTitle => TextSource.GetText(TranslationKeys.NavigationBarEotText);
        public IMvxAsyncCommand<IdentityNavigationArgs> GoToIdentityScreenCommand { get; set; }

        public IMvxAsyncCommand GoToEotScreenCommand { get; set; }

        public IMvxAsyncCommand<RescanParamsModel> GoToRescanScreenCommand { get; set; }

        public IMvxAsyncCommand<FinishBasketBarcode> GoToScanHostessBarcodeScreenCommand { get; set; }

        public MvxAsyncCommand<PackagingRequiredEventArgs> GoToPackagingTypeSelectionCommand { get; set; }

        public IMvxCommand<PackagingCrateSelectionPopupViewModelParamModel> GoToSingleBottlesCommand { get; set; }

        /// <summary>
        /// The setter logs every change, which traces how the gate opens and closes across scans
        /// and basket results.
        /// </summary>
        public bool CanProcessBarcodeScannedOfTypeItem
        {
            get => _canProcessBarcodeScannedOfTypeItem;
            set
            {
                LogService?.LogWriter(Tag, $"Set {nameof(CanProcessBarcodeScannedOfTypeItem)} to: {value}.");
                _canProcessBarcodeScannedOfTypeItem = value;
            }
        }

        protected BaseBasketAwareViewModel(IMvxMessenger messenger,
            IUIFlowService uiFlowService,
            ISoftScanButtonBindService softButtonVisibility,
            IErrorHandlerService errorHandlerService):base(uiFlowService, softButtonVisibility)
        {
            // The field is always null when the constructor runs, so the service is always
            // resolved from the IoC container here.
            _userPermissionsService = _userPermissionsService ?? Mvx.IoCProvider.Resolve<IUserPermissionsService>();
            MessengerService = messenger;
            ScanButtonCommand = new MvxCommand(OnScanButtonCommand);
            // Every use of BarcodeScannerService in this class goes through ?., so the class still
            // works when no scanner service is resolved.
            BarcodeScannerService = this.ResolveOptionalDependency<IBarcodeScannerService>();
            _errorHandlerService = errorHandlerService;
        }

        /// <summary>
        /// SoftButtonScanClicked runs only inside the callback given to the permission check, so
        /// nothing scans until that check calls back.
        /// </summary>
        private void OnScanButtonCommand()
        {
            _userPermissionsService.IsCameraPermissionGranted(() =>
            {
                SoftButtonScanClicked.Execute();
            });
        }

        public IMvxMessenger MessengerService { get; set; }

        /// <summary>
        /// Handling moves to the thread pool. The special handler gets the first chance at the
        /// barcode, then the barcode's runtime type picks the branch. Any other barcode type is
        /// ignored.
        /// </summary>
        public override async void OnBarcodeScanned(object sender, BarcodeScannedEventArgs e)
        {
            await Task.Run(() =>
        {
            LogService.LogWriter(Tag, "BarcodeScannerBarcodeScanned:" + e.Barcode.BarcodeString, LogLevel.Debug);

            // A true result means the barcode was consumed, so no type-specific branch runs for
            // it.
            if (SpecialBarcodeHandler.Handle(e?.Barcode.BarcodeString))
            {
                return;
            }

            if (e.Barcode is ItemBarcode)
            {
                OnBarcodeScannedProcessItemBarcode(e);
            }
            else if (e.Barcode is FinishBasketBarcode)
            {
                // The scanner is disabled so no further scans arrive while the basket finishes.
                // OnBasketFinishFailed enables it again.
                BarcodeScannerService?.DisableBarcodeScanner();
                LogService.LogWriter(Tag, "BarcodeScannerBarcodeScanned: FinishBasketBarcode:" + e.Barcode.BarcodeString + " => Show unscanned items confirmation!", LogLevel.Debug);
                FinishBasketBarcode = e.Barcode as FinishBasketBarcode;
                BasketFinish();
            }
            else if (e.Barcode is HostessBarcode)
            {
                // Clear current basket and start over
                Session.Instance.ClearBasketId();
                // Navigation runs only after the basket id is cleared on the line above.
                GoToIdentityScreenCommand?.Execute(new IdentityNavigationArgs(false, true));
            }
            else if (e.Barcode is InvalidBarcode invalidItemBarcode)
            {
                LogService.LogWriter(Tag, "Invalid barcode scanned:" + e.Barcode?.ToString(), LogLevel.Debug);
                if (invalidItemBarcode.ItemMessage != null)
                {
                    // "D3" pads the number to three digits, so number 7 gives "007" and the key
                    // becomes GenericLidItemMessage + "007" + GenericLidItemMessageTitle.
                    var itemNumber = invalidItemBarcode.ItemMessage.Number.ToString("D3");
                    var key = TranslationKeys.GenericLidItemMessage + itemNumber + TranslationKeys.GenericLidItemMessageTitle;
                    var title = TextSource.GetText(key);
                    // A lookup result that contains the key or is empty is treated as having no
                    // title, so the popup is shown with a null title.
                    if (title.Contains(key) || title.Length == 0)
                    {
                        title = null;
                    }

                    NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null,
                        null,
                        title,
                        TextSource.GetText(TranslationKeys.GenericLidItemMessage + itemNumber),
                        TextSource.GetText(TranslationKeys.GenericOk))));
                    // Returning here stops the generic "item not added" popup below from being
                    // shown as well.
                    return;
                }

                // Display info message
                NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null,
                    null,
                    TextSource.GetText(TranslationKeys.GenericItemNotAddedTitle),
                    TextSource.GetText(TranslationKeys.GenericItemNotAddedMessage),
                    TextSource.GetText(TranslationKeys.GenericOk))));
            }
            });
        }

        /// <summary>
        /// Checks the gate without the lock first, then the ticket limit, then checks the gate
        /// again under the lock before closing it. The gate stays closed until a later add result
        /// opens it again.
        /// </summary>
        private void OnBarcodeScannedProcessItemBarcode(BarcodeScannedEventArgs e)
        {
            if (CanProcessBarcodeScannedOfTypeItem)
            {
                // A limit of 0 or less means no limit. For example, with a limit of 20 and 20
                // items in the cart, the alert is shown and the gate stays open, because nothing
                // was added.
                if (Session.Instance.MaxItemsPerTicket > 0 &&
                    Session.Instance.CartItems.Count >= Session.Instance.MaxItemsPerTicket)
                {
                    NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null,
                        null,
                        TextSource.GetText(TranslationKeys.MaxItemsPerTicketReachedErrorTitle),
                        TextSource.GetText(TranslationKeys.MaxItemsPerTicketReachedErrorMessage),
                        TextSource.GetText(TranslationKeys.GenericOk))));
                }
                else
                {
                    // Another scan may have closed the gate between the outer check and this
                    // point. Checking again inside the lock makes the later scan return without
                    // adding.
                    lock (_itemBarcodeProcessingLock)
                    {
                        if (!CanProcessBarcodeScannedOfTypeItem)
                        {
                            return;
                        }
                        CanProcessBarcodeScannedOfTypeItem = false;
                    }

                    // The scanner is disabled while the add runs. Neither OnItemAdded nor
                    // OnAddItemFailed enables it again; only the gate is reopened there.
                    BarcodeScannerService?.DisableBarcodeScanner();
                    LogService.LogWriter(Tag, "OnBarcodeScannedProcessItemBarcode: ItemBarcode:" + e.Barcode.BarcodeString + " => add to basket", LogLevel.Debug);
                    var itemBarcode = e.Barcode as ItemBarcode;
                    _errorHandlerService.Execute(() =>
                    {
                        CoreAppEngine.Basket.Add(itemBarcode);
                    }, true);
                }
            }
            else
            {
                LogService.LogWriter(Tag, "OnBarcodeScannedProcessItemBarcode: ItemBarcode:" + e.Barcode.BarcodeString + " will NOT be processed.", LogLevel.Debug);
            }
        }

        /// <summary>
        /// Takes the stored finish barcode and clears the field before starting any work. It then
        /// shows a progress popup and runs Basket.Finish on the thread pool without awaiting it, so
        /// it returns at once. OnFinished, OnBasketFinishFailed and the rescan handlers dismiss
        /// that popup.
        /// </summary>
        protected void BasketFinish()
        {
            LogService.LogWriter(Tag, "Unscanned items confirmation dialog => Finish shopping trip!", LogLevel.Debug);
            var barcode = FinishBasketBarcode;
            FinishBasketBarcode = null;

            // This popup goes through MessengerService, while the other popups in this class use
            // NotificationService.
            MessengerService.Publish(new DisplayProgresPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, TextSource.GetText("basket_finish_progress_title"), TextSource.GetText("basket_finish_progress_message"))));

            Task.Run(() =>
            {
                _errorHandlerService.Execute(() =>
                {
                    CoreAppEngine.Basket.Finish(barcode);
                });
            });
        }

        /// <summary>
        /// Reloads the session's items and selects the last cart item whose barcode matches, so
        /// when the same barcode is added twice the newest line is selected. If nothing matches,
        /// the selected id becomes null.
        /// </summary>
        protected virtual void OnItemAdded(object sender, ItemAddedEventArgs e)
        {
            Session.Instance.LoadItems();
            var cartItem = Session.Instance.CartItems.LastOrDefault(i => i.Barcode == e.Item.Barcode);
            LogService.LogWriter(Tag,"OnItemAdded: Item added to basket:" + cartItem?.Barcode, LogLevel.Debug);
            Session.Instance.SelectedItemId = cartItem?.Id;

            // Reopens the gate so the next item scan is processed.
            CanProcessBarcodeScannedOfTypeItem = true;
        }

        /// <summary>
        /// Error handling for adding an item barcode scanned
        /// </summary>
        protected virtual void OnAddItemFailed(object sender, AddItemFailedEventArgs e)
        {
            // The progress popup is dismissed before the error alert is published.
            LogService.LogWriter(Tag,"OnAddItemFailed Add item failed:" + e.Barcode.BarcodeString, LogLevel.Debug);
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            // Only ItemNotAllowed gets its own message; every other error code falls back to the
            // generic "item not added" text.
            var messageKey = e.ErrorCode == AddItemErrorCode.ItemNotAllowed ? TranslationKeys.ItemNotAllowedMessage : TranslationKeys.GenericItemNotAddedMessage;
            NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(e.ErrorInfo.ErrorCode,
                null,
                TextSource.GetText(TranslationKeys.GenericItemNotAddedTitle),
                TextSource.GetText(messageKey),
                TextSource.GetText(TranslationKeys.GenericOk))));
            // Reopening the gate after a failure lets the next item scan be tried, because the
            // failed add would otherwise leave item scans blocked.
            CanProcessBarcodeScannedOfTypeItem = true;
        }

        /// <summary>
        /// Enables the scanner again, which was disabled when the finish barcode was scanned, so
        /// the user can retry.
        /// </summary>
        private void OnBasketFinishFailed(object sender, BasketFinishFailedEventArgs e)
        {
            LogService.LogWriter(Tag, "OnBasketFinishFailed: ErrorCode: " + e.ErrorCode.ToString(), LogLevel.Debug);
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            NotificationService.Publish(new DisplayAlertPopupMessage(this,
                new DisplayAlertPopupEventArgs(null,
                    null,
                    TextSource.GetText(TranslationKeys.BasketFinishFailedTitle),
                    TextSource.GetText(TranslationKeys.BasketFinishFailedMessage),
                    TextSource.GetText(TranslationKeys.GenericOk))));
            BarcodeScannerService?.EnableBarcodeScanner();
        }

        /// <summary>
        /// The base runs first. Handlers are attached and the gate opened only when CoreAppEngine
        /// exists, so with no engine, item scans stay blocked.
        /// </summary>
        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            if (CoreAppEngine != null)
            {
                CoreAppEngine.BarcodeScanner.BarcodeScanned += OnBarcodeScanned;
                CoreAppEngine.Basket.AddItemFailed += OnAddItemFailed;
                CoreAppEngine.Basket.Finished += OnFinished;
                CoreAppEngine.Basket.RescanMessage += OnRescanMessage;
                CoreAppEngine.Basket.RescanRequired += OnRescanRequired;
                CoreAppEngine.Basket.FinishFailed += OnBasketFinishFailed;
                CoreAppEngine.Basket.PackagingRequired += OnBasketPackagingRequired;
                CanProcessBarcodeScannedOfTypeItem = true;
            }
        }

        /// <summary>
        /// Detaches the same handlers that RegisterEvents attached and closes the gate, then lets
        /// the base run last, in the reverse order of registration.
        /// </summary>
        protected override void UnRegisterEvents()
        {

            if (CoreAppEngine != null)
            {
                CoreAppEngine.BarcodeScanner.BarcodeScanned -= OnBarcodeScanned;
                CoreAppEngine.Basket.AddItemFailed -= OnAddItemFailed;
                CoreAppEngine.Basket.Finished -= OnFinished;
                CoreAppEngine.Basket.RescanMessage -= OnRescanMessage;
                CoreAppEngine.Basket.RescanRequired -= OnRescanRequired;
                CoreAppEngine.Basket.FinishFailed -= OnBasketFinishFailed;
                CoreAppEngine.Basket.PackagingRequired -= OnBasketPackagingRequired;
                CanProcessBarcodeScannedOfTypeItem = false;
            }

            base.UnRegisterEvents();
        }

        /// <summary>
        /// The basket id is cleared and the rescan screen opened with the POS rescan barcode only
        /// inside the dismissal callback, so navigation waits for the progress popup to close.
        /// </summary>
        private void OnRescanMessage(object sender, BasketRescanMessageEventArgs e)
        {
            LogService.LogWriter(Tag, "HandleRescanMessage",LogLevel.Debug);
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, () =>
            {
                Session.Instance.ClearBasketId();
                GoToRescanScreenCommand?.Execute(new RescanParamsModel(e.PosRescanBarcode));
            })));
        }

        /// <summary>
        /// Same as OnRescanMessage, except the rescan screen is opened with a null parameter.
        /// </summary>
        private void OnRescanRequired(object sender, BasketRescanRequiredEventArgs e)
        {
            LogService.LogWriter(Tag, "HandleRescanRequired", LogLevel.Debug);
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, () =>
            {
                Session.Instance.ClearBasketId();
                GoToRescanScreenCommand?.Execute(null);
            })));
        }

        /// <summary>
        /// Besides clearing the session basket id, stores an empty string under the persisted
        /// basket id key, then opens the end-of-trip screen once the popup is dismissed.
        /// </summary>
        private void OnFinished(object sender, BasketFinishedEventArgs e)
        {
            LogService.LogWriter(Tag, "HandleFinished: EOT", LogLevel.Debug);
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, () =>
            {
                Session.Instance.ClearBasketId();
                SharedPreferencesService.Put(SharedPreferencesKeysConstants.ShoppingBasketId, String.Empty);
                GoToEotScreenCommand.Execute(null);
            })));
        }

        /// <summary>
        /// On Core devices the handler subscribes and navigates at once. On other devices it does
        /// the same inside the progress popup's dismissal callback. If any available packaging is a
        /// container, it opens type selection; otherwise it opens the crate popup in the Multipack
        /// flow.
        /// </summary>
        private void OnBasketPackagingRequired(object sender, PackagingRequiredEventArgs e)
        {
            // For Core alone
            if (Session.MobileDeviceType == MobileDeviceType.Core)
            {
                _packagingRequiredCompletedMessageToken = MessengerService.Subscribe<PackagingRequiredCompletedMessage>(
                    OnPackagingRequiredCompleted);

                if (e.AvailablePackagings.Any(p => p.Type == PackagingType.Container))
                {
                    GoToPackagingTypeSelectionCommand.Execute(e);
                }
                else
                {
                    GoToSingleBottlesCommand.Execute(
                        new PackagingCrateSelectionPopupViewModelParamModel(PackagingTypeFlow.Multipack, e));
                }
            }
            else
            {
                NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, () =>
                {
                    _packagingRequiredCompletedMessageToken = MessengerService.Subscribe<PackagingRequiredCompletedMessage>(
                        OnPackagingRequiredCompleted);

                    if (e.AvailablePackagings.Any(p => p.Type == PackagingType.Container))
                    {
                        GoToPackagingTypeSelectionCommand.Execute(e);
                    }
                    else
                    {
                        GoToSingleBottlesCommand.Execute(
                            new PackagingCrateSelectionPopupViewModelParamModel(PackagingTypeFlow.Multipack, e));
                    }
                })));
            }
        }

        /// <summary>
        /// Unsubscribes first, so each subscription handles only one completion message. FlowType
        /// then picks which Basket.Add overload runs. The progress popup is dismissed whether or
        /// not an item was added.
        /// </summary>
        private async void OnPackagingRequiredCompleted(PackagingRequiredCompletedMessage message)
        {
            await Task.Run(() =>
            {
                MessengerService.Unsubscribe<PackagingRequiredCompletedMessage>(
                    _packagingRequiredCompletedMessageToken);

                if (message.ShouldAddItem)
                {
                    // Used only in the log text below, and is empty when no packaging was chosen.
                    var packagingBarcode = message.Packaging == null ? "" : message.Packaging.Barcode;

                    // NoPackaging and Multipack both add with Packaging.None and the item count.
                    // Crate passes the chosen packaging and the count, and any other flow passes
                    // only the packaging.
                    if (message.FlowType == PackagingTypeFlow.NoPackaging ||
                        message.FlowType == PackagingTypeFlow.Multipack)
                    {
                        _errorHandlerService.Execute(() =>
                        {
                            CoreAppEngine.Basket.Add(message.Barcode, Packaging.None, message.NumberOfItems);
                        }, true);

                        LogService.LogWriter(Tag,
                            $"Basket Add method called for barcode: {message.Barcode?.BarcodeString}, packaging type: {message.FlowType},  packaging barcode: {packagingBarcode}, number of bottles: {message.NumberOfItems}",
                            LogLevel.Debug);
                    }
                    else if (message.FlowType == PackagingTypeFlow.Crate)
                    {
                        _errorHandlerService.Execute(() =>
                        {
                            CoreAppEngine.Basket.Add(message.Barcode, message.Packaging, message.NumberOfItems);
                        }, true);

                        LogService.LogWriter(Tag,
                            $"Basket Add method called for barcode: {message.Barcode?.BarcodeString}, packaging type: {message.FlowType},  packaging barcode: {packagingBarcode}, number of bottles: {message.NumberOfItems}",
                            LogLevel.Debug);
                    }
                    else
                    {
                        _errorHandlerService.Execute(() =>
                        {
                            CoreAppEngine.Basket.Add(message.Barcode, message.Packaging);
                        }, true);

                        LogService.LogWriter(Tag,
                            $"Basket Add method called for barcode: {message.Barcode?.BarcodeString}, packaging type: {message.FlowType}, packaging barcode: {packagingBarcode}",
                            LogLevel.Debug);
                    }
                }
                else
                {
                    LogService.LogWriter(Tag,
                        "Packaging required event handler did not add any item for barcode " +
                        message.Barcode.BarcodeString, LogLevel.Debug);
                }

                NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            });
        }

        /// <summary>
        /// Dismisses any visible snackbar before the base lifecycle runs.
        /// </summary>
        public override void ViewDisappeared()
        {
            NotificationService.Publish(new DismissSnackbarMessage(this));
            base.ViewDisappeared();
        }

    }
}
