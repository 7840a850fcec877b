/*
 * Drives the detail screen for the one cart item whose id is held in Session.Instance, copying its
 * prices, deposit, discounts, age limit, extra text and image into bindable properties. Data flows
 * from the basket into the session cache (LoadItems), then through LoadItemInfo into these
 * properties, and totals come from the session through LoadTotalsData. The plus and minus commands
 * start basket calls on a background task and mark the shared cart service as updating. That flag
 * is cleared either by the basket events handled here (quantity updated, item added or removed,
 * update or remove failed) or by the catch blocks when the call throws. Prepare stores the
 * navigation argument, which ViewAppeared then uses for age verification and a one-time item
 * message check.
 */
namespace Velrenia.MyScan.Shared.ViewModels
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Core.Baskets;
    using Core.Baskets.View;
    using Formaters;
    using Messages;
    using Models;
    using MvvmCross;
    using MvvmCross.Commands;
    using MvvmCross.Plugin.Messenger;
    using MvvmCross.ViewModels;
    using Services;
    using Translations;
    using Utils;
    
    public class ItemDetailsScreenViewModel : BaseBasketAwareViewModel, IMvxViewModel<ItemAddedEventArgs>
    {
        /// <summary>
        /// Read on every access, so the handlers and commands always use the engine's current
        /// basket.
        /// </summary>
        private IBasket Basket => CoreAppEngine.Basket;
        public IMvxAsyncCommand GoToWelcomeOrCartScreenCommand { get; set; }
        public IMvxAsyncCommand GoToCouponsScreenCommand { get; set; }
        public IMvxAsyncCommand GoToEotInformationScreenCommand { get; set; }
        public IMvxAsyncCommand<ItemAddedEventArgs> GoToItemDetailsScreenCommand { get; set; }
        public IMvxAsyncCommand<ItemAddedEventArgs> GoToiOSItemDetailsScreenCommand { get; set; }
        /// <summary>
        /// Null until Prepare runs; ViewAppeared skips the one-time message check while it is null.
        /// </summary>
        public ItemAddedEventArgs ItemAddedEventArgs => _itemAddedArgs;
        public MvxCommand IncreaseItemQuantityCommand { get; }
        public MvxCommand DecreaseItemQuantityCommand { get; }
        public IMvxAsyncCommand DiscardCommand { get; set; }
        public override bool DiscardEnabled => true;
        public IMvxMessenger Messenger => NotificationService;
        /// <summary>
        /// Label getters query the text source on each read, so they follow the current translation
        /// when re-bound.
        /// </summary>
        public string HeaderTitle => TextSource.GetText(TranslationKeys.ItemDetailsScreenHeaderTitle);
        public string TotalItemsLabel => TextSource.GetText(TranslationKeys.ItemDetailsScreenTotalItems).ToUpper();
        public string TotalPriceLabel => TextSource.GetText(TranslationKeys.ItemDetailsScreenTotalPrice).ToUpper();
        public override string DiscardButtonText => TextSource.GetText(TranslationKeys.GenericBackMessage);
        public string ExtraInfoLabel => TextSource.GetText(TranslationKeys.ItemDetailsExtraInfoTitle);
        public string SavingsLabel => TextSource.GetText(TranslationKeys.GenericSavings);
        public string DescriptionTabTitle => TextSource.GetText(TranslationKeys.ItemDetailsDescriptionTabTitle);
        public override bool HasMenu => false;

        private string _totalItems;
        private string _total;
        private string _savings;
        private string _itemDescription;
        private string _unitPrice;
        private bool _extraInfoVisibility;
        private string _extraInfo;
        private string _quantity;
        private string _itemDeposit;
        private string _totalItemsDeposit;

        private string _discount;
        private string _oldPrice;
        private string _price;
        private bool _oldPriceVisibility;
        private bool _discountVisibility;
        private bool _promotionDiscountVisibility;
        private bool _hasAgeRestriction;
        private bool _hasExtraInfo;
        private bool _hasDeposit;
        private string _depositPriceAndDescription;
        private string _totalDepositPriceAndDescription;
        /// <summary>
        /// Set once ViewAppeared has run CheckItemMessages for the prepared item, so showing the
        /// view again does not repeat the messages.
        /// </summary>
        private bool _itemMessagesAreChecked;
        private byte _ageRestriction;
        private string _ageRestrictionLabel;
        private bool _increaseItemQuantityVisibility;
        private ItemAddedEventArgs _itemAddedArgs;
        private string _imageUri;
        private byte[] _imageBytes;

        /// <summary>
        /// Shares the _hasDeposit backing field with HasDeposit, so setting either one changes both
        /// values, though each raises only its own change notification.
        /// </summary>
        public bool DepositVisibility
        {
            get => _hasDeposit;
            set
            {
                _hasDeposit = value;
                RaisePropertyChanged(() => DepositVisibility);
            }
        }

        /// <summary>
        /// Bound to the plus button; LoadItemInfo sets it to true when the item's attributes or
        /// their UpdateQuantityAllowed value is missing.
        /// </summary>
        public bool IncreaseItemQuantityVisibility
        {
            get => _increaseItemQuantityVisibility;
            set
            {
                _increaseItemQuantityVisibility = value;
                RaisePropertyChanged(() => IncreaseItemQuantityVisibility);
            }
        }

        public string Price
        {
            get => _price;
            set
            {
                _price = value;
                RaisePropertyChanged(() => Price);
            }
        }

        public byte AgeRestriction
        {
            get => _ageRestriction;
            set
            {
                _ageRestriction = value;
                RaisePropertyChanged(() => AgeRestriction);
            }
        }

        public string AgeRestrictionLabel
        {
            get => _ageRestrictionLabel;
            set
            {
                _ageRestrictionLabel = value;
                RaisePropertyChanged(() => AgeRestrictionLabel);
            }
        }

        public bool HasAgeRestriction
        {
            get => _hasAgeRestriction;
            set
            {
                _hasAgeRestriction = value;
                RaisePropertyChanged(() => HasAgeRestriction);
            }
        }

        /// <summary>
        /// True only while a URI is known and no bytes have arrived yet. The ItemImage and ImageUri
        /// setters both raise this property so the spinner hides when the download ends or is
        /// dropped.
        /// </summary>
        public bool ImageProgressBarVisible => !string.IsNullOrWhiteSpace(ImageUri) && ItemImage == null;
        public bool ItemImageVisibility => !string.IsNullOrWhiteSpace(ImageUri);
        

        /// <summary>
        /// May be set from the background download task as well as from LoadItemInfo.
        /// </summary>
        public byte[] ItemImage
        {
            get => _imageBytes;
            set
            {
                _imageBytes = value;
                RaisePropertyChanged(nameof(ItemImage));
                RaisePropertyChanged(nameof(ImageProgressBarVisible));
            }
        }
        /// <summary>
        /// Compared with the item's URI by the download task, so a finished download applies only
        /// if the screen still shows the same image.
        /// </summary>
        public string ImageUri
        {
            get => _imageUri;
            set
            {
                _imageUri = value;
                RaisePropertyChanged(nameof(ImageUri));
                RaisePropertyChanged(nameof(ImageProgressBarVisible));
            }
        }

        public string ItemDescription
        {
            get => _itemDescription;
            set
            {
                _itemDescription = value;
                RaisePropertyChanged(() => ItemDescription);
            }
        }

        public string Deposit
        {
            get => _itemDeposit;
            set
            {
                _itemDeposit = value;
                RaisePropertyChanged(() => Deposit);
            }
        }

        public string TotalDeposit
        {
            get => _totalItemsDeposit;
            set
            {
                _totalItemsDeposit = value;
                RaisePropertyChanged(() => TotalDeposit);
            }
        }

        public string UnitPrice
        {
            get => _unitPrice;
            set
            {
                _unitPrice = value;
                RaisePropertyChanged(() => UnitPrice);
            }
        }

        public bool ExtraInfoVisibility
        {
            get => _extraInfoVisibility;
            set
            {
                _extraInfoVisibility = value;
                RaisePropertyChanged(() => ExtraInfoVisibility);
            }
        }

        public bool HasExtraInfo
        {
            get => _hasExtraInfo;
            set
            {
                _hasExtraInfo = value;
                RaisePropertyChanged(() => HasExtraInfo);
            }
        }

        public string ExtraInfo
        {
            get => _extraInfo;
            set
            {
                _extraInfo = value;
                RaisePropertyChanged(() => ExtraInfo);
            }
        }

        public string Quantity
        {
            get => _quantity;
            set
            {
                _quantity = value;
                RaisePropertyChanged(() => Quantity);
            }
        }

        public string OldPrice
        {
            get => _oldPrice;
            set
            {
                _oldPrice = value;
                RaisePropertyChanged(() => OldPrice);
            }
        }

        public bool OldPriceVisibility
        {
            get => _oldPriceVisibility;
            set
            {
                _oldPriceVisibility = value;
                RaisePropertyChanged(() => OldPriceVisibility);
            }
        }

        public bool DiscountVisibility
        {
            get => _discountVisibility;
            set
            {
                _discountVisibility = value;
                RaisePropertyChanged(() => DiscountVisibility);
            }
        }

        public bool PromotionDiscountVisibility
        {
            get => _promotionDiscountVisibility;
            set
            {
                _promotionDiscountVisibility = value;
                RaisePropertyChanged(() => PromotionDiscountVisibility);
            }
        }

        /// <summary>
        /// Stores only the formatted amount; the getter prepends the savings label on every read,
        /// so the binding gets the full text.
        /// </summary>
        public string Discount
        {
            get => SavingsLabel + _discount;
            set
            {
                _discount = value;
                RaisePropertyChanged(() => Discount);
            }
        }

        public bool HasDeposit
        {
            get => _hasDeposit;
            set
            {
                _hasDeposit = value;
                RaisePropertyChanged(() => HasDeposit);
            }
        }

        public string DepositPriceAndDescription
        {
            get => _depositPriceAndDescription;
            set
            {
                _depositPriceAndDescription = value;
                RaisePropertyChanged(() => DepositPriceAndDescription);
            }
        }

        public string TotalDepositPriceAndDescription
        {
            get => _totalDepositPriceAndDescription;
            set
            {
                _totalDepositPriceAndDescription = value;
                RaisePropertyChanged(() => TotalDepositPriceAndDescription);
            }
        }

        public string TotalItems
        {
            get => _totalItems;
            set
            {
                _totalItems = value;
                RaisePropertyChanged(() => TotalItems);
            }
        }

        public string Total
        {
            get => _total;
            set
            {
                _total = value;
                RaisePropertyChanged(() => Total);
            }
        }

        /// <summary>
        /// Like Discount, the label is added on read, so set only the formatted amount here.
        /// </summary>
        public string Savings
        {
            get => SavingsLabel + _savings;
            set
            {
                _savings = value;
                RaisePropertyChanged(() => Savings);
            }
        }

        private readonly IUserInteractionActivatorOnCartService _userInteractionActivatorOnCartService;
        private IErrorHandlerService _errorHandlerService;

        /// <summary>
        /// Passing no error handler makes the constructor resolve one from the IoC container, so
        /// _errorHandlerService is filled in either way.
        /// </summary>
        public ItemDetailsScreenViewModel(IMvxMessenger messenger, IUIFlowService uiFlowService,
            ISoftScanButtonBindService softButtonVisibility,
            IUserInteractionActivatorOnCartService userInteractionActivatorOnCartService,
            IErrorHandlerService errorHandlerService)
            : base(messenger, uiFlowService, softButtonVisibility, errorHandlerService)
        {
            _errorHandlerService = errorHandlerService ?? Mvx.IoCProvider.Resolve<IErrorHandlerService>();
            _userInteractionActivatorOnCartService = userInteractionActivatorOnCartService;
            // Increase checks the cart service with the selected item id, while decrease asks the
            // service only whether any update is allowed.
            IncreaseItemQuantityCommand = new MvxCommand(IncreaseItemQuantity, CanIncreaseCartItemQuantity);
            DecreaseItemQuantityCommand = new MvxCommand(DecreaseItemQuantity, _userInteractionActivatorOnCartService.CanUpdateCartItemQuantity);
            // Published by OnItemRemoved when another item is still selected, so this view reloads
            // itself after a removal.
            Subscribe<ItemRemoveMessage>(OnItemRemoveRequested);
            
            // Fills the fields from the session's current selection before Prepare or ViewAppeared
            // run; the expanded-row id is then cleared.
            LoadItemInfo();
            Session.Instance.ExpandedItemId = null;
        }

        /// <summary>
        /// Refreshes the session items, item fields and totals each time the view is shown, then
        /// clears the updating flag. That unlocks the commands again if the screen returns while an
        /// update flag is still set.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();

            ReLoadItemInfo();
            LoadTotalsData();
            AgeVerification(_itemAddedArgs);
            // Runs only when the screen was opened with an item-added argument, and only once per
            // view model instance.
            if (_itemAddedArgs != null && !_itemMessagesAreChecked)
            {
                var item = Session.Instance.GetSelectedBasketItem() as ViewItem;
                CheckItemMessages(item);
                _itemMessagesAreChecked = true;
            }
            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            Basket.ItemRemoved += OnItemRemoved;
            Basket.ItemAdded += OnItemAdded;
            Basket.RemoveItemFailed += OnRemoveItemFailed;
            Basket.QuantityUpdated += OnQuantityUpdated;
            Basket.UpdateQuantityFailed += OnUpdateQuantityFailed;
        }
        
        /// <summary>
        /// Detaches the same five handlers before calling the base class, so no basket event
        /// reaches this view model after teardown begins.
        /// </summary>
        protected override void UnRegisterEvents()
        {
            Basket.ItemRemoved -= OnItemRemoved;
            Basket.ItemAdded -= OnItemAdded;
            Basket.RemoveItemFailed -= OnRemoveItemFailed;
            Basket.QuantityUpdated -= OnQuantityUpdated;
            Basket.UpdateQuantityFailed -= OnUpdateQuantityFailed;
            base.UnRegisterEvents();
        }

        /// <summary>
        /// Called after every change to the cart service's updating flag so the bound buttons
        /// re-query CanExecute.
        /// </summary>
        public void RaiseCanExecuteUpdateCommandsChanged()
        {
            DecreaseItemQuantityCommand.RaiseCanExecuteChanged();
            IncreaseItemQuantityCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Copies the totals already formatted in the session; call it after
        /// Session.Instance.LoadItems so the values match the basket.
        /// </summary>
        private void LoadTotalsData()
        {
            TotalItems = Session.Instance.TotalItems;
            Total = Session.Instance.Totals;
            Savings = Session.Instance.Savings;
        }

        /// <summary>
        /// Reloads the session's item cache before reading the selection, unlike the private
        /// LoadItemInfo, which reads what is already cached.
        /// </summary>
        public void ReLoadItemInfo()
        {
            Session.Instance.LoadItems();
            LoadItemInfo();
        }

        private void LoadItemInfo()
        {
            var selectedItem = Session.Instance.GetSelectedItem();
            LoadItemInfo(selectedItem);
        }

        /// <summary>
        /// With a null item nothing is touched and the previous values stay on screen. The order
        /// matters: AgeRestriction and HasAgeRestriction must be set before BuildExtraInfo, which
        /// reads them.
        /// </summary>
        private void LoadItemInfo(CartItemViewModel selectedItem)
        {
            if (selectedItem != null)
            {
                ItemDescription = selectedItem.ShortDescription;
                // Per-unit deposit is the line deposit divided by quantity, e.g. a deposit of 75
                // over quantity 3 shows 25 after formatting.
                Deposit = TextSource.GetText(TranslationKeys.PackagingDeposit) +
                          PriceFormater.FormatWhole(selectedItem.Price.Deposit / selectedItem.Quantity);
                DepositVisibility = selectedItem.DepositVisibility;
                UnitPrice = selectedItem.UnitPrice;
                Quantity = selectedItem.Quantity.ToString();
                OldPrice = PriceFormater.FormatWhole(selectedItem.Price.GrossPrice);
                // The struck-through gross price shows when there is any item or promotion
                // discount, or when gross exceeds net for any other reason.
                OldPriceVisibility = selectedItem.Price.ItemDiscount > 0 || selectedItem.Price.PromotionDiscount > 0 || selectedItem.Price.GrossPrice > selectedItem.Price.NetPrice;
                // The shown price excludes deposit, e.g. net 250 with deposit 50 shows 200; the
                // deposit appears separately in TotalDeposit.
                Price = PriceFormater.FormatWhole(selectedItem.Price.NetPrice - selectedItem.Price.Deposit);
                TotalDeposit = TextSource.GetText(TranslationKeys.PackagingDeposit) + PriceFormater.FormatWhole(selectedItem.Price.Deposit);
                DiscountVisibility = selectedItem.Price.ItemDiscount > 0 || selectedItem.Price.PromotionDiscount > 0;
                // Item and promotion discounts are added, e.g. 30 plus 20 gives 50, shown through
                // the Discount getter with the savings label in front.
                var savingsAmount = selectedItem.Price.ItemDiscount + selectedItem.Price.PromotionDiscount;
                Discount = PriceFormater.FormatWhole(savingsAmount);
                HasDeposit = selectedItem.HasDeposit;
                // Falls back to 0 when the item has no attributes, which makes HasAgeRestriction
                // false.
                AgeRestriction = selectedItem.Attributes?.AgeRequired ?? 0;
                AgeRestrictionLabel = string.Format(TextSource.GetText(TranslationKeys.ItemDetailsAgeRestrictionTitle), AgeRestriction);
                HasAgeRestriction = AgeRestriction > 0;
                ExtraInfo = BuildExtraInfo(selectedItem);
                HasExtraInfo = !string.IsNullOrEmpty(ExtraInfo);
                // The extra info panel shows for an age limit alone, even when BuildExtraInfo
                // returns an empty string.
                ExtraInfoVisibility = HasAgeRestriction || !string.IsNullOrEmpty(ExtraInfo);
                ItemImage = selectedItem.ItemImage;
                IncreaseItemQuantityVisibility = selectedItem?.Attributes?.UpdateQuantityAllowed ?? true;
                ImageUri = selectedItem.ImageUri;
                
                // A download starts only when a URI exists and the item has no cached bytes yet.
                if (selectedItem.ImageUri != null && selectedItem.ItemImage == null)
                {
                    // start new thread to download image from external source 
                    Task.Run(() =>
                    {
                        try
                        {
                            // The bytes are stored in the cache and then read back from the
                            // returned file name, rather than assigned directly.
                            var data = CacheManager.DownloadBytes(selectedItem.ImageUri);
                            var fn = CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(selectedItem.ImageUri), data);
                            // Skips the assignment if the user has moved to another item while the
                            // download ran.
                            if (ImageUri == selectedItem.ImageUri)
                                ItemImage = File.ReadAllBytes(fn);
                        }
                        catch
                        {
                            LogService.LogWriter(Tag, $"Could not download data for {selectedItem.ImageUri}!",
                                Logging.LogLevel.Info);
                            // Clearing the URI hides the image and its progress bar, but only if
                            // the screen still shows this item.
                            if (ImageUri == selectedItem.ImageUri)
                                ImageUri = null;
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Builds one block of text in a fixed order: age limit with a blank line after it, item
        /// messages, detailed description, allergy text, promotion descriptions, then additional
        /// information. Empty optional fields are skipped and the final Trim removes the last line
        /// break.
        /// </summary>
        private string BuildExtraInfo(CartItemViewModel item)
        {
            var stringBuilder = new StringBuilder();

            if (HasAgeRestriction)
            {
                var ageRestriction = string.Format(TextSource.GetText(TranslationKeys.ItemDetailsAgeRestrictionTitle), AgeRestriction);
                stringBuilder.AppendLine(ageRestriction).AppendLine();
            }
            foreach (var msg in item.Messages)
            {
                // The message number is zero-padded to three digits, e.g. number 7 looks up the
                // GenericLidItemMessage key with "007" added to it.
                var itemMessage = TextSource.GetText(TranslationKeys.GenericLidItemMessage + msg.Value.Number.ToString("D3"));
                // Text containing the key's own name is treated as a missing translation; it is
                // still added, but the gap is logged.
                if(itemMessage.ToLower().Contains("GenericLidItemMessage".ToLower()))
                {
                    stringBuilder.AppendLine(itemMessage);
                    LogService.LogWriter(Tag, $"ItemLidMessage{msg.Value.Number} wasn't found in translations.", Logging.LogLevel.Info);
                }
                else
                {
                    stringBuilder.AppendLine(itemMessage);
                }
            }

            if (!string.IsNullOrEmpty(item.AdditionalItemInfo.DetailedItemDescription))
            {
                stringBuilder.AppendLine(item.AdditionalItemInfo.DetailedItemDescription);
            }

            if (!string.IsNullOrEmpty(item.AdditionalItemInfo.AllergyInformation))
            {
                stringBuilder.AppendLine(item.AdditionalItemInfo.AllergyInformation);
            }

            foreach (var ap in item.AvailablePromotions)
            {
                stringBuilder.AppendLine(ap.ShortDescription);
            }

            if (!string.IsNullOrEmpty(item.AdditionalItemInfo.AdditionalInformation))
            {
                stringBuilder.AppendLine(item.AdditionalItemInfo.AdditionalInformation);
            }

            return stringBuilder.ToString().Trim();
        }

        /// <summary>
        /// Asks the service with the session's selected id, so the result follows the selection
        /// rather than the item loaded on screen.
        /// </summary>
        private bool CanIncreaseCartItemQuantity()
        {
            return _userInteractionActivatorOnCartService.CanIncreaseCartItemQuantity(Session.Instance.SelectedItemId);
        }

        private void OnItemRemoveRequested(ItemRemoveMessage obj)
        {
            LoadItemInfo();
        }

        /// <summary>
        /// Sets the updating flag before the background call. A successful increment clears it
        /// through OnQuantityUpdated or OnItemAdded, while an exception clears it in the catch
        /// block before it is rethrown to the error handler.
        /// </summary>
        private void IncreaseItemQuantity()
        {
            var selectedItem = Session.Instance.GetSelectedBasketItem() as ViewItem;

            if (selectedItem == null || !CanIncreaseCartItemQuantity())
            {
                return;
            }

            _userInteractionActivatorOnCartService.SetIsUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();

            Task.Run(() =>
            {
                _errorHandlerService.Execute(() =>
                {
                    try
                    {
                        Basket.IncrementQuantity(selectedItem);
                    }
                    catch (Exception o)
                    {
                        _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                        RaiseCanExecuteUpdateCommandsChanged();
                        throw o;
                    }
                });
            });
        }

        /// <summary>
        /// With quantity above 1 and no container the item is decremented, e.g. 3 becomes 2.
        /// Otherwise, for quantity 1 or an item in a container, the whole line is removed through
        /// Basket.Remove.
        /// </summary>
        private void DecreaseItemQuantity()
        {
            var selectedItem = Session.Instance.GetSelectedBasketItem() as ViewItem;

            // The updating flag is set only after this check, so a second tap while an update is
            // running returns here.
            if (!_userInteractionActivatorOnCartService.CanUpdateCartItemQuantity())
            {
                return;
            }

            _userInteractionActivatorOnCartService.SetIsUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();

            if (selectedItem?.Quantity > 1) 
            {
                if (selectedItem?.Container == null)
                {
                    Task.Run(() =>
                    {
                        _errorHandlerService.Execute(() =>
                        {
                            try
                            {
                                Basket.DecrementQuantity(selectedItem);
                            }
                            catch (Exception o)
                            {
                                _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                                RaiseCanExecuteUpdateCommandsChanged();
                                throw o;
                            }
                        });
                    });
                    // Stops the method here so the decrement path does not also fall through to
                    // the removal below.
                    return;
                }
            }
            Task.Run(() =>
            {
                _errorHandlerService.Execute(() =>
                {
                    try
                    {
                        Basket.Remove(selectedItem);
                    }
                    catch (Exception o)
                    {
                        _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                        RaiseCanExecuteUpdateCommandsChanged();
                        throw o;
                    }
                });
            });
        }

        /// <summary>
        /// Selects the newest cart line with the added barcode, through LastOrDefault. If no line
        /// matches, SelectedItemId becomes null and LoadItemInfo leaves the fields unchanged.
        /// </summary>
        protected override void OnItemAdded(object sender, ItemAddedEventArgs e)
        {
            LogService.LogWriter(Tag, "Item added:" + e.Item.Barcode, Logging.LogLevel.Info);
            base.OnItemAdded(sender, e);
            
            // Closes any progress popup before the view is refreshed.
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));

            Session.Instance.LoadItems();
            LoadTotalsData();

            var selectedItem = Session.Instance.CartItems?.LastOrDefault(i => i.Barcode == e.Item.Barcode);
            Session.Instance.SelectedItemId = selectedItem?.Id;
            
            // Loads the session items a second time and then shows the newly selected line.
            ReLoadItemInfo();
            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
            // Uses the event's argument, not the one from Prepare, so the age check applies to the
            // item just added.
            AgeVerification(e);

            CheckItemMessages(Session.Instance.GetSelectedBasketItem() as ViewItem);
        }

        /// <summary>
        /// All refresh work runs in the callback of the popup-dismiss message, so it happens only
        /// after the progress popup has closed.
        /// </summary>
        private void OnItemRemoved(object sender, ItemRemovedEventArgs e)
        {
            LogService.LogWriter(Tag, "Item removed:" + e.Item.Barcode, Logging.LogLevel.Info);
            
            NotificationService.Publish(
            new DismissProgressPopupMessage(this,
            new DisplayAlertPopupEventArgs(null, () =>
            {
                Session.Instance.LoadItems();
                LoadTotalsData();
                ReLoadItemInfo();
                _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                RaiseCanExecuteUpdateCommandsChanged();
                
                // When the removed item was the selection, the screen leaves for the welcome or
                // cart screen. Otherwise an ItemRemoveMessage is published, which reaches this
                // view model's own subscription.
                if (Session.Instance.GetSelectedItem() == null)
                {
                    _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                    RaiseCanExecuteUpdateCommandsChanged();
                    GoToWelcomeOrCartScreenCommand.Execute();
                }
                else
                {
                    NotificationService.Publish(new ItemRemoveMessage(this));
                }
            })));
        }
        /// <summary>
        /// Replaces the progress popup with an error alert that shows the error code, then clears
        /// the updating flag so the quantity buttons work again.
        /// </summary>
        private void OnUpdateQuantityFailed(object sender, UpdateQuantityFailedEventArgs e)
        {
            LogService.LogWriter(Tag, "Updated item quantity failed!" + "ErrorCode:" + e.ErrorCode.ToString());
            
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            NotificationService.Publish(
            new DisplayAlertPopupMessage(this,
            new DisplayAlertPopupEventArgs(
                        e.ErrorInfo.ErrorCode,
                        null,
                        TextSource.GetText(TranslationKeys.GenericUpdateQuantityFailed),
                        TextSource.GetText(TranslationKeys.GenericErrorCode) + e.ErrorCode.ToString(),
                        TextSource.GetText(TranslationKeys.GenericOk),
                        null)));

            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        /// <summary>
        /// Reloads the session, totals and item fields so the new quantity and prices show, then
        /// unlocks the commands.
        /// </summary>
        private void OnQuantityUpdated(object sender, QuantityUpdatedEventArgs e)
        {
            LogService.LogWriter(Tag, "Item added:" + e.Item.Barcode);
           
            Session.Instance.LoadItems();
            LoadTotalsData();
            ReLoadItemInfo();
            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        /// <summary>
        /// Shows the same update-failed alert as a failed quantity change, with this event's error
        /// code.
        /// </summary>
        private void OnRemoveItemFailed(object sender, RemoveItemFailedEventArgs e)
        {
            LogService.LogWriter(Tag, "Remove item failed! ErrorCode:" + e.ErrorCode.ToString());
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            NotificationService.Publish(
            new DisplayAlertPopupMessage(this,
            new DisplayAlertPopupEventArgs(
                        e.ErrorInfo.ErrorCode,
                        null,
                        TextSource.GetText(TranslationKeys.GenericUpdateQuantityFailed),
                        TextSource.GetText(TranslationKeys.GenericErrorCode) + e.ErrorCode.ToString(),
                        TextSource.GetText(TranslationKeys.GenericOk),
                        null)));

            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        /// <summary>
        /// MvvmCross calls this after construction and before the view appears, so the argument is
        /// ready when ViewAppeared runs.
        /// </summary>
        public void Prepare(ItemAddedEventArgs parameter)
        {
            _itemAddedArgs = parameter;
        }

        /// <summary>
        /// Saves the selection to shared preferences so SetSelectedItemId can restore it later.
        /// </summary>
        public void SaveSelectedItemId()
        {
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.SelectedItemId, Session.Instance.SelectedItemId);
        }

        public void SetSelectedItemId()
        {
            // Restores the saved id; when nothing was saved, the selection becomes an empty string
            // rather than null.
            Session.Instance.SelectedItemId = SharedPreferencesService.Get(SharedPreferencesKeysConstants.SelectedItemId, string.Empty);
        }
    }
}
