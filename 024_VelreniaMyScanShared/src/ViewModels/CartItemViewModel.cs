/*
 * View model for one cart row. It holds the item's display data, expand and favorite toggles, and
 * commands that change quantity. Both quantity commands act on the basket item whose Id is
 * Session.Instance.ExpandedItemId, looked up through the session, not on this row's own fields.
 * Before the basket call starts on a background task, the row sets the shared "updating" flag in
 * IUserInteractionActivatorOnCartService and re-raises CanExecute, which disables further taps.
 * The row clears the flag when the call throws, when the item is not found, or when the basket
 * reports RemoveItemFailed. The base class attaches basket event handlers while the view is shown.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Shared.Helpers;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Container = Velrenia.MyScan.Core.Baskets.Data.Container;

using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class CartItemViewModel : BaseViewModel
    {
        private readonly IUserInteractionActivatorOnCartService _userInteractionActivatorOnCartService;
        private bool _isRemoveButtonEnabled = true;
        private bool _isAddButtonEnabled = true;
        private bool _isExpended;
        private bool _isFavorite;
        private bool _promotionLabelVisibility;
        private bool _increaseItemQuantityVisibility;
        private bool _hasDeposit;
        private ItemAttributes _attributes;
        private byte[] _imageBytes;
        /// <summary>
        /// The instance passed to the constructor; it wraps every background basket call.
        /// </summary>
        private IErrorHandlerService _errorHandlerService;

        public string PromotionLabel => TextSource.GetText(TranslationKeys.CartScreenPromotionLabel);
        public string DepositLabel => TextSource.GetText(TranslationKeys.PackagingDeposit);

        /// <summary>
        /// Null attributes count as "quantity may be changed". The setter raises a change for
        /// IncreaseItemQuantityVisibility through that property's setter, but raises none for
        /// Attributes itself.
        /// </summary>
        public ItemAttributes Attributes { get => _attributes; set
            {
                _attributes = value;
                IncreaseItemQuantityVisibility = _attributes == null || _attributes.UpdateQuantityAllowed;
            }
        }

        public string Barcode { get; set; }
        public string Id { get; set; }
        public int Quantity { get; set; }
        public string Department { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public string UnitPrice { get; set; }
        public Price Price { get; set; }
        public string NetPrice { get; set; }
        public string GrossPrice { get; set; }
        public string PriceDeposit { get; set; }
        public string ItemDiscount { get; set; }
        public string LiquidationDiscount { get; set; }
        public string PromotionDiscount { get; set; }
        public int Points { get; set; }
        public int PromotionPoints { get; set; }
        public string OldPrice { get; set; }
        public string  DepositPriceAndDescription { get; set; }
        public Container Container { get; set; }

        /// <summary>
        /// True only when a deposit exists and its price is non-zero. It is computed on read, and
        /// nothing raises a change for it.
        /// </summary>
        public bool HasDeposit {get{return Deposit != null && Deposit.Price != decimal.Zero; } }
        public bool HasCrate {get{return Container != null; } }
        public string  ImageUri { get; set; }
        public string PackagingCrateDescription {
            get {
                return TextSource != null ? TextSource.GetText(TranslationKeys.PackagingHasCrate) : "";
            }
        }
        /// <summary>
        /// True while an image URI is set but the bytes have not arrived yet. The ItemImage setter
        /// raises this property; setting ImageUri does not.
        /// </summary>
        public bool ImageProgressBarVisible
        {
            get { return !String.IsNullOrWhiteSpace(ImageUri) && ItemImage == null; }
        }
        public Deposit Deposit { get; set; }
        public AdditionalItemInfo AdditionalItemInfo { get; set; }
        public Dictionary<int, ItemMessage> Messages { get; set; }

        public IEnumerable<AvailablePromotion> AvailablePromotions { get; set; }

        public MvxCommand SelectItemCommand { get; }
        public MvxCommand SetFavoriteCommand { get; }
        public MvxCommand IncreaseItemQuantityCommand { get; }
        public MvxCommand DecreaseItemQuantityCommand { get; }

        public IMvxAsyncCommand GoToItemDetailsScreenCommand { get; set; }
        public IMvxAsyncCommand GoToCouponsScreenCommand { get; set; }

        /// <summary>
        /// Increase goes through CanIncreaseCartItemQuantity, which passes the expanded item id;
        /// Decrease uses the service's check directly. The collections start empty so bindings
        /// never see null.
        /// </summary>
        public CartItemViewModel(IUIFlowService uiFlowService, IUserInteractionActivatorOnCartService userInteractionActivatorOnCartService, IErrorHandlerService errorHandlerService) : base(uiFlowService)
        {
            _userInteractionActivatorOnCartService = userInteractionActivatorOnCartService;
            SelectItemCommand = new MvxCommand(ExpandItem);
            SetFavoriteCommand = new MvxCommand(SetFavoriteItem);
            IncreaseItemQuantityCommand = new MvxCommand(IncreaseItemQuantity, CanIncreaseCartItemQuantity);
            DecreaseItemQuantityCommand = new MvxCommand(DecreaseItemQuantity, userInteractionActivatorOnCartService.CanUpdateCartItemQuantity);
            AdditionalItemInfo = new AdditionalItemInfo();
            Messages = new Dictionary<int, ItemMessage>();
            AvailablePromotions = new List<AvailablePromotion>();
            _errorHandlerService = errorHandlerService;
        }

        /// <summary>
        /// For example, Quantity 3 and ShortDescription "Milk" give "3 Milk".
        /// </summary>
        public string QuantityShortDescription => Quantity + " " + ShortDescription;

        /// <summary>
        /// Needs Price to be set, otherwise it throws NullReferenceException. The old price shows
        /// when gross exceeds net or when either discount is positive.
        /// </summary>
        public bool ShowOldPrice => Price.GrossPrice > Price.NetPrice || Price.ItemDiscount > 0 || Price.PromotionDiscount > 0;

        public bool IncreaseItemQuantityVisibility
        {
            get => _increaseItemQuantityVisibility;
            set
            {
                _increaseItemQuantityVisibility = value;
                RaisePropertyChanged(() => IncreaseItemQuantityVisibility);
            }
        }

        public byte[] ItemImage
        {
            get
            {
                return _imageBytes;
            }
            set
            {
                _imageBytes = value;
                RaisePropertyChanged(()=>ItemImage);
                RaisePropertyChanged(() => ImageProgressBarVisible);
            }
        }

        public bool PromotionLabelVisibility
        {
            get
            {
                return _promotionLabelVisibility;
            }
            set
            {
                _promotionLabelVisibility = value;
                RaisePropertyChanged(() => PromotionLabelVisibility);
            }
        }

        public bool EnableRemoveButton
        {
            get => _isRemoveButtonEnabled;
            set
            {
                _isRemoveButtonEnabled = value;
                RaisePropertyChanged(() => EnableRemoveButton);
            }
        }

        public bool EnableAddButton
        {
            get => _isAddButtonEnabled;
            set
            {
                _isAddButtonEnabled = value;
                RaisePropertyChanged(() => EnableAddButton);
            }
        }

        public bool IsExpended
        {
            get => _isExpended;
            set
            {
                _isExpended = value;
                RaisePropertyChanged(() => IsExpended);
            }
        }

        public bool IsFavorite
        {
            get => _isFavorite;
            set
            {
                _isFavorite = value;
                RaisePropertyChanged(() => IsFavorite);
            }
        }

        public bool DepositVisibility
        {
            get
            {
                return _hasDeposit;
            }
            set
            {
                _hasDeposit = value;
                RaisePropertyChanged(() => DepositVisibility);
            }
        }

        /// <summary>
        /// The popup receives e.ErrorInfo.ErrorCode as its code argument, and its message text is
        /// the translated label followed by e.ErrorCode.
        /// </summary>
        private void OnUpdateQuantityFailed(object sender, UpdateQuantityFailedEventArgs e)
        {
            LogService.LogWriter(Tag, "Updated item quantity failed!ErrorCode:" + e.ErrorCode);
            NotificationService.Publish(new DisplayAlertPopupMessage(this,
                 new DisplayAlertPopupEventArgs(e.ErrorInfo.ErrorCode,null,
                     TextSource.GetText(TranslationKeys.GenericUpdateQuantityFailed),
                     TextSource.GetText(TranslationKeys.GenericErrorCode) + e.ErrorCode,
                     TextSource.GetText(TranslationKeys.GenericOk))));
        }

        /// <summary>
        /// Only logs; it neither changes the updating flag nor re-raises CanExecute.
        /// </summary>
        private void OnQuantityUpdated(object sender, QuantityUpdatedEventArgs e)
        {
            LogService.LogWriter(Tag, "Item quantity has been updated:" + e.Item.Barcode);

        }

        /// <summary>
        /// The handlers attach to basket-wide events and do not check which item the event
        /// concerns.
        /// </summary>
        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            CoreAppEngine.Basket.QuantityUpdated += OnQuantityUpdated;
            CoreAppEngine.Basket.UpdateQuantityFailed += OnUpdateQuantityFailed;
            CoreAppEngine.Basket.RemoveItemFailed += OnRemoveItemFailed;
        }

        /// <summary>
        /// Detaches the same method groups that RegisterEvents attached, so each appearance leaves
        /// no extra handlers behind.
        /// </summary>
        protected override void UnRegisterEvents()
        {
            CoreAppEngine.Basket.QuantityUpdated -= OnQuantityUpdated;
            CoreAppEngine.Basket.UpdateQuantityFailed -= OnUpdateQuantityFailed;
            CoreAppEngine.Basket.RemoveItemFailed -= OnRemoveItemFailed;
            base.UnRegisterEvents();
        }

        /// <summary>
        /// Checks against the currently expanded item, not this row's Id.
        /// </summary>
        private bool CanIncreaseCartItemQuantity()
        {
            return _userInteractionActivatorOnCartService.CanIncreaseCartItemQuantity(Session.Instance.ExpandedItemId);
        }

        /// <summary>
        /// Copies the expanded id into SelectedItemId because GetSelectedBasketItem looks the item
        /// up by that id.
        /// </summary>
        private void IncreaseItemQuantity()
        {
            var itemId = Session.Instance.ExpandedItemId;

            Session.Instance.SelectedItemId = itemId;
            var selectedItem = Session.Instance.GetSelectedBasketItem();
            if (selectedItem != null)
            {
                if (CanIncreaseCartItemQuantity())
                {
                    // The flag is set and CanExecute re-raised before Task.Run, so the buttons are
                    // disabled while the call is in flight.
                    _userInteractionActivatorOnCartService.SetIsUpdatingCartItemQuantity();
                    RaiseCanExecuteUpdateCommandsChanged();
                    Task.Run(() =>
                    {
                        _errorHandlerService.Execute(() =>
                        {
                            try
                            {
                                CoreAppEngine.Basket.IncrementQuantity(selectedItem);
                                LogService.LogWriter(Tag, "Quantity increase call to backend for item with barcode: " + selectedItem.Barcode + ".", LogLevel.Info);
                            }
                            catch (Exception e)
                            {
                                // The flag is cleared and CanExecute re-raised before rethrowing,
                                // so the buttons come back and _errorHandlerService.Execute still
                                // sees the exception.
                                _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                                RaiseCanExecuteUpdateCommandsChanged();
                                throw e;
                            }
                        });
                    });
                }
            }
            else
            {

                // The item is no longer in the basket: the user is told, and the flag is cleared
                // so the buttons are usable again.
                LogService.LogWriter(Tag, "Item not found: " + Session.Instance.SelectedItemId, LogLevel.Info);
                NotificationService.Publish(new DisplayAlertPopupMessage(this,
                    new DisplayAlertPopupEventArgs(null,
                        null,
                         TextSource.GetText(TranslationKeys.GenericItemNotRemovedNotFoundMessageTitle),
                         TextSource.GetText(TranslationKeys.GenericItemNotFoundCannotIncreaseQuantity),
                                                   TextSource.GetText(TranslationKeys.GenericOk), null, null)));
                _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                RaiseCanExecuteUpdateCommandsChanged();
            }
        }

        /// <summary>
        /// Uses the same expanded-item lookup and flag handling as IncreaseItemQuantity, gated by
        /// CanUpdateCartItemQuantity.
        /// </summary>
        private void DecreaseItemQuantity()
        {
            var itemId = Session.Instance.ExpandedItemId;

            Session.Instance.SelectedItemId = itemId;
            var selectedItem = Session.Instance.GetSelectedBasketItem();
            if (selectedItem != null)
            {
                if (_userInteractionActivatorOnCartService.CanUpdateCartItemQuantity())
                {
                    _userInteractionActivatorOnCartService.SetIsUpdatingCartItemQuantity();
                    RaiseCanExecuteUpdateCommandsChanged();
                    // Decrements only when more than one unit remains and the item has no
                    // container; otherwise the whole item is removed. For example: quantity 2
                    // without a container goes to 1, quantity 1 is removed, and quantity 5 with a
                    // container is removed.
                    if (selectedItem.Quantity > 1 && selectedItem.Container == null)
                    {
                        Task.Run(() =>
                        {
                            _errorHandlerService.Execute(() =>
                            {
                                try
                                {
                                    CoreAppEngine.Basket.DecrementQuantity(selectedItem);
                                }
                                catch (Exception e)
                                {
                                    _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                                    RaiseCanExecuteUpdateCommandsChanged();
                                    throw e;
                                }
                            });
                        });
                    }
                    else
                    {
                        Task.Run(() =>
                        {
                            _errorHandlerService.Execute(() =>
                            {
                                try
                                {
                                    CoreAppEngine.Basket.Remove(selectedItem);
                                }
                                catch (Exception e)
                                {
                                    _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                                    RaiseCanExecuteUpdateCommandsChanged();
                                    throw e;
                                }
                            });
                        });
                    }
                    // Logged as soon as the task is started, before the basket call finishes, and
                    // also when the item is removed rather than decremented.
                    LogService.LogWriter(Tag, "Quantity decreased for item with barcode:" + selectedItem.Barcode, LogLevel.Info);
                }
            }
            else
            {
                // Same not-found handling as IncreaseItemQuantity, with the removal-specific
                // message.
                LogService.LogWriter(Tag, "Item not found: " + Session.Instance.SelectedItemId, LogLevel.Info);
                NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, TextSource.GetText(TranslationKeys.GenericItemNotRemovedNotFoundMessageTitle), TextSource.GetText(TranslationKeys.GenericItemNotRemovedNotFoundMessage), TextSource.GetText(TranslationKeys.GenericOk))));
                _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                RaiseCanExecuteUpdateCommandsChanged();
            }
        }

        private void SetFavoriteItem()
        {
            IsFavorite = !IsFavorite;
        }

        /// <summary>
        /// wasLastItem is true when the previously expanded item was the last cart item and this
        /// row has just collapsed. ExpandedItemId is cleared if this row was the expanded one, and
        /// otherwise becomes this row's Id. isLastItem is true when the new expanded item is the
        /// last one and this row is now expanded. For cart [A,B] with B expanded, tapping B gives
        /// wasLastItem true, ExpandedItemId "", and isLastItem false.
        /// </summary>
        private void ExpandItem()
        {
            IsExpended = !IsExpended;
            var wasLastItem = (Session.Instance.CartItems[Session.Instance.CartItems.Count - 1].Id == Session.Instance.ExpandedItemId);
            wasLastItem &= !IsExpended;
            Session.Instance.ExpandedItemId = Session.Instance.ExpandedItemId == Id ? String.Empty : Id;
            // Re-raised after ExpandedItemId changes, because both commands' CanExecute depends on
            // it.
            RaiseCanExecuteUpdateCommandsChanged();
            var isLastItem = (Session.Instance.CartItems[Session.Instance.CartItems.Count - 1].Id == Session.Instance.ExpandedItemId);
            isLastItem &= IsExpended;
            NotificationService.Publish(new CartItemExpendedChangedMessage(this, isLastItem, wasLastItem));
        }

        /// <summary>
        /// Public, so code outside the row can refresh both quantity buttons after the shared flag
        /// changes.
        /// </summary>
        public void RaiseCanExecuteUpdateCommandsChanged()
        {
            IncreaseItemQuantityCommand.RaiseCanExecuteChanged();
            DecreaseItemQuantityCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Logs at Trace level and shows no popup. It clears the updating flag so the quantity
        /// buttons become usable again.
        /// </summary>
        private void OnRemoveItemFailed(object sender, RemoveItemFailedEventArgs e)
        {
            LogService.LogWriter(Tag, "OnRemoveItemFailed Remove item failed:" + e.Barcode.BarcodeString, LogLevel.Trace);
            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }
    }
}
