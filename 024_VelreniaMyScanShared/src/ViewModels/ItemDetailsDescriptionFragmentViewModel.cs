/*
 * Presents the session's selected basket item on the item details screen and lets the user change
 * its quantity. LoadItemInfo copies the item's description, prices, discounts, deposit, age limit
 * and extra text into bindable properties, and starts an image download when only a URI is known.
 * The quantity commands mark the cart as busy through the interaction service and call the basket
 * on a background task. The basket's added, removed, quantity-updated and failure events, or the
 * commands' own catch blocks, then clear that mark and refresh the view. Navigation arguments
 * stored by Prepare are consumed once by ViewAppearing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Core.Exceptions;
using Velrenia.MyScan.Shared.Formaters;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class ItemDetailsDescriptionFragmentViewModel : BaseViewModel, IMvxViewModel<ItemAddedEventArgs>
    {
        /// <summary>
        /// Holds the shared "quantity update in progress" state: both commands' CanExecute checks
        /// read it, and the basket event handlers and catch blocks clear it.
        /// </summary>
        private readonly IUserInteractionActivatorOnCartService _userInteractionActivatorOnCartService;

        private string _itemDescription;
        private string _unitPrice;
        private bool _extraInfoVisibility;
        private string _extraInfo;
        private string _quantity;
        private string _discount;
        private bool _oldPriceVisibility;
        private string _oldPrice;
        private string _price;
        private bool _discountVisibility;
        private bool _promotionDiscountVisibility;
        private bool _hasAgeRestriction;
        private byte _ageRestriction;
        private bool _hasDeposit;
        private string _depositPriceAndDescription;
        private bool _increaseItemQuantityVisibility;
        /// <summary>
        /// Set by Prepare and cleared by ViewAppearing, so after the first appearance it stays null
        /// until Prepare runs again.
        /// </summary>
        private ItemAddedEventArgs _addedItemArgs;

        private string _imageUri;
        private byte[] _imageBytes;

        private IErrorHandlerService _errorHandlerService;

        public ItemAddedEventArgs ItemAddedEventArgs => _addedItemArgs;
        public MvxCommand IncreaseItemQuantityCommand { get; }
        public MvxCommand DecreaseItemQuantityCommand { get; }

        public ItemDetailsDescriptionFragmentViewModel(IUIFlowService uiFlowService,
                                                       IUserInteractionActivatorOnCartService userInteractionActivatorOnCartService,
                                                       IErrorHandlerService errorHandlerService) : base(uiFlowService)
        {
            _userInteractionActivatorOnCartService = userInteractionActivatorOnCartService;

            // CanExecute for increase asks the interaction service about the selected item id,
            // while decrease only checks whether an update may start. Neither is re-queried on its
            // own, so RaiseCanExecuteUpdateCommandsChanged must follow each change of the busy
            // state.
            IncreaseItemQuantityCommand = new MvxCommand(IncreaseItemQuantity, CanIncreaseCartItemQuantity);
            DecreaseItemQuantityCommand = new MvxCommand(DecreaseItemQuantity, _userInteractionActivatorOnCartService.CanUpdateCartItemQuantity);

            // A remove message only repopulates the properties from the session as it stands;
            // ReLoadItemInfo would also reload the session's items first.
            Subscribe<ItemRemoveMessage>(OnItemRemoveRequested);

            // Fills the properties from the selected item at construction, so bindings have values
            // before the view appears.
            LoadItemInfo();
            // A null argument falls back to resolving the handler from the MvvmCross container.
            _errorHandlerService = errorHandlerService ?? Mvx.IoCProvider.Resolve<IErrorHandlerService>();
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // The arguments are taken and cleared before AgeVerification, so a later reappearance,
            // such as returning from another screen, passes null instead of the same arguments
            // again.
            var item = _addedItemArgs;
            _addedItemArgs = null;
            AgeVerification(item);
        }

        private void OnItemRemoveRequested(ItemRemoveMessage obj)
        {
            LoadItemInfo();
        }

        #region Properties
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
        /// For example, a URI with no bytes yet gives true; once the download assigns ItemImage, or
        /// a failure clears ImageUri, it turns false.
        /// </summary>
        public bool ImageProgressBarVisible => !string.IsNullOrWhiteSpace(ImageUri) && ItemImage == null;

        public byte[] ItemImage
        {
            get => _imageBytes;
            set
            {
                _imageBytes = value;
                // ImageProgressBarVisible is computed from this value, so its change is raised
                // too; ImageUri does the same.
                RaisePropertyChanged("ItemImage");
                RaisePropertyChanged("ImageProgressBarVisible");
            }
        }

        public string ImageUri
        {
            get => _imageUri;
            set
            {
                _imageUri = value;
                RaisePropertyChanged("ImageUri");
                RaisePropertyChanged("ImageProgressBarVisible");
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

        public bool OldPriceVisibility
        {
            get => _oldPriceVisibility;
            set
            {
                _oldPriceVisibility = value;
                RaisePropertyChanged(() => OldPriceVisibility);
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

        public string Discount
        {
            get => _discount;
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
        #endregion
        /// <summary>
        /// Makes bound controls re-query both commands' CanExecute; call it after every change to
        /// the busy state.
        /// </summary>
        public void RaiseCanExecuteUpdateCommandsChanged()
        {
            DecreaseItemQuantityCommand.RaiseCanExecuteChanged();
            IncreaseItemQuantityCommand.RaiseCanExecuteChanged();
        }

        #region item quantity
        private void DecreaseItemQuantity()
        {
            // Returns quietly when nothing is selected or another update is still running, leaving
            // the busy state unchanged.
            var selectedItem = Session.Instance.GetSelectedBasketItem();
            if (selectedItem == null)
            {
                return;
            }

            if (!_userInteractionActivatorOnCartService.CanUpdateCartItemQuantity())
            {
                return;
            }

            // The busy state is set before the background work starts, so a second tap is refused
            // until a basket event or a catch block clears it.
            _userInteractionActivatorOnCartService.SetIsUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();

            // For example, quantity 3 with no container is decremented to 2. Quantity 1, or any
            // quantity when the item has a Container, removes the whole line.
            if (selectedItem?.Quantity > 1 && selectedItem?.Container == null)
            {
                // Task.Run keeps the basket call off the caller's thread, wrapping it in the error
                // handler service's Execute.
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
                                // On failure, the busy state is cleared and the commands are
                                // re-enabled before rethrowing, so the error handler still
                                // receives the exception.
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
                                // Same recovery as the decrement path: clear the busy state,
                                // refresh CanExecute, then rethrow.
                                _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
                                RaiseCanExecuteUpdateCommandsChanged();

                                throw e;
                            }
                        });
                });
            }
        }

        private bool CanIncreaseCartItemQuantity()
        {
            // Passes the current selected id, which may be null, to the service's per-item check.
            return _userInteractionActivatorOnCartService.CanIncreaseCartItemQuantity(Session.Instance.SelectedItemId);
        }
        private void IncreaseItemQuantity()
        {
            var selectedItem = Session.Instance.GetSelectedBasketItem();
            // The CanExecute conditions are checked again here because Execute can be invoked
            // without consulting CanExecute.
            if (selectedItem == null ||
                !CanIncreaseCartItemQuantity())
            {
                return;
            }

            _userInteractionActivatorOnCartService.SetIsUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();

            // Unlike decrement, there is no removal branch; IncrementQuantity is the only basket
            // call.
            Task.Run(() =>
            {
                _errorHandlerService.Execute(() =>
                    {
                        try
                        {
                            CoreAppEngine.Basket.IncrementQuantity(selectedItem);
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
        #endregion

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Runs CheckItemMessages against the selected basket item on every appearance, not
            // only the first.
            var item = Session.Instance.GetSelectedBasketItem();
            CheckItemMessages(item);
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            // Each handler attached here is detached in UnRegisterEvents, and all five end by
            // clearing the busy state.
            CoreAppEngine.Basket.ItemRemoved += OnItemRemoved;
            CoreAppEngine.Basket.ItemAdded += OnItemAdded;
            CoreAppEngine.Basket.RemoveItemFailed += OnRemoveItemFailed;
            CoreAppEngine.Basket.QuantityUpdated += OnQuantityUpdated;
            CoreAppEngine.Basket.UpdateQuantityFailed += OnUpdateQuantityFailed;
        }

        protected override void UnRegisterEvents()
        {
            CoreAppEngine.Basket.ItemRemoved -= OnItemRemoved;
            CoreAppEngine.Basket.ItemAdded -= OnItemAdded;
            CoreAppEngine.Basket.RemoveItemFailed -= OnRemoveItemFailed;
            CoreAppEngine.Basket.QuantityUpdated -= OnQuantityUpdated;
            CoreAppEngine.Basket.UpdateQuantityFailed -= OnUpdateQuantityFailed;

            base.UnRegisterEvents();
        }

        private void OnUpdateQuantityFailed(object sender, UpdateQuantityFailedEventArgs e)
        {
            // Failures only clear the busy state and leave the displayed item info as it was.
            LogService.LogWriter(Tag, "Add item failed", LogLevel.Error);

            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        private void OnQuantityUpdated(object sender, QuantityUpdatedEventArgs e)
        {
            LogService.LogWriter(Tag, "Item added:" + e.Item.Barcode);

            // Success paths reload session items and properties before releasing the busy state,
            // so re-enabled buttons act on fresh quantities.
            ReLoadItemInfo();

            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        private void OnRemoveItemFailed(object sender, RemoveItemFailedEventArgs e)
        {
            LogService.LogWriter(Tag, "Remove item failed", LogLevel.Error);

            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        private void OnItemRemoved(object sender, ItemRemovedEventArgs e)
        {
            LogService.LogWriter(Tag, "Item removed:" + e.Item.Barcode);

            ReLoadItemInfo();

            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        private void OnItemAdded(object sender, ItemAddedEventArgs e)
        {
            LogService.LogWriter(Tag, "Item added:" + e.Item.Barcode);

            // Session items are reloaded first so the new entry can be found. LastOrDefault picks
            // the latest entry with that barcode, e.g. the second of two lines sharing it, and a
            // miss selects nothing.
            Session.Instance.LoadItems();
            var item = Session.Instance.CartItems.LastOrDefault(i => i.Barcode == e.Item.Barcode);
            Session.Instance.SelectedItemId = item?.Id;

            ReLoadItemInfo();

            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaiseCanExecuteUpdateCommandsChanged();
        }

        /// <summary>
        /// Public refresh that reloads the session's cart items, then repopulates every property
        /// from the selected item.
        /// </summary>
        public void ReLoadItemInfo()
        {
            Session.Instance.LoadItems();
            LoadItemInfo();
        }

        private void LoadItemInfo()
        {
            // Reads the selected item from the session without reloading it; callers that need
            // fresh data use ReLoadItemInfo.
            var selectedItem = Session.Instance.GetSelectedItem();
            LoadItemInfo(selectedItem);
        }

        private void LoadItemInfo(CartItemViewModel selectedItem)
        {
            // A null selection leaves all properties at their previous values.
            if (selectedItem != null)
            {
                ItemDescription = selectedItem.ShortDescription;
                UnitPrice = selectedItem.UnitPrice;
                Quantity = selectedItem.Quantity.ToString();
                // For example, gross 2.00, net 1.50 and no discounts shows the old price while
                // DiscountVisibility stays false.
                OldPriceVisibility = selectedItem.Price.ItemDiscount > 0 || selectedItem.Price.PromotionDiscount > 0 || selectedItem.Price.GrossPrice > selectedItem.Price.NetPrice;
                OldPrice = PriceFormater.FormatWhole(selectedItem.Price.GrossPrice);
                Price = PriceFormater.FormatWhole(selectedItem.Price.NetPrice);
                DiscountVisibility = selectedItem.Price.ItemDiscount > 0 || selectedItem.Price.PromotionDiscount > 0;
                // Both discount kinds are summed into one figure, e.g. an item discount of 0.20
                // plus a promotion discount of 0.30 shows 0.50.
                var discount = selectedItem.Price.ItemDiscount + selectedItem.Price.PromotionDiscount;
                Discount = PriceFormater.FormatWhole(discount);
                // Missing attributes mean no age limit: AgeRestriction becomes 0 and
                // HasAgeRestriction false.
                AgeRestriction = selectedItem.Attributes?.AgeRequired ?? 0;
                HasAgeRestriction = AgeRestriction > 0;
                ExtraInfo = BuildExtraInfo(selectedItem);
                // This is set after ExtraInfo and HasAgeRestriction because it reads their new
                // values.
                ExtraInfoVisibility = HasAgeRestriction || !string.IsNullOrEmpty(ExtraInfo);
                ItemImage = selectedItem.ItemImage;
                HasDeposit = selectedItem.HasDeposit;
                // Deposit is divided by quantity to show a per-unit value, e.g. a total of 75 over
                // quantity 3 gives 25.
                DepositPriceAndDescription = TextSource.GetText(TranslationKeys.PackagingDeposit) +
                                             PriceFormater.FormatWhole(selectedItem.Price.Deposit / selectedItem.Quantity);
                // Defaults to showing the increase control when the attributes or the flag are
                // missing.
                IncreaseItemQuantityVisibility = selectedItem?.Attributes?.UpdateQuantityAllowed ?? true;
                ImageUri = selectedItem.ImageUri;

                // A download starts only when a URI exists and no image bytes are already held.
                if (selectedItem.ImageUri != null && selectedItem.ItemImage == null)
                {
                    Task.Run(() =>
                    {
                        // the item detail image download
                        try
                        {
                            // The downloaded bytes go into the cache and are then read back from
                            // the returned path.
                            var bitmapData = CacheManager.DownloadBytes(selectedItem.ImageUri);
                            var imagePath = CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(selectedItem.ImageUri), bitmapData);
                            // Applied only if ImageUri still matches, so a late download for an
                            // item no longer shown does not overwrite the current image.
                            if (ImageUri == selectedItem.ImageUri)
                                ItemImage = File.ReadAllBytes(imagePath);
                        } catch
                        {
                            LogService.LogWriter(Tag, $"Could not download data for {selectedItem.ImageUri}!", LogLevel.Error);
                            // Clearing the still-current URI on failure hides the progress
                            // indicator instead of leaving it visible.
                            if (ImageUri == selectedItem.ImageUri)
                                ImageUri = null;
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Joins one line per entry in this order: item messages, detailed description, allergy
        /// information, promotion short descriptions, additional information. Empty
        /// AdditionalItemInfo text fields are skipped, and an item with none of these yields an
        /// empty string.
        /// </summary>
        private string BuildExtraInfo(CartItemViewModel item)
        {
            var sb = new StringBuilder();
            foreach (var message in item.Messages)
            {
                // Each message number is appended to the key constant to form that message's own
                // translation key.
                var storeMessage = TextSource.GetText(TranslationKeys.GenericLidItemMessage + message.Value.Number);
                // A result containing the key name, in any letter case, is treated as an
                // untranslated key: the raw key is shown and an error is logged.
                if (storeMessage.ToLower().Contains("GenericLidItemMessage".ToLower()))
                {
                    sb.AppendLine(TranslationKeys.GenericLidItemMessage + message.Value.Number);
                    LogService.LogWriter(Tag, string.Format("ItemLidMessage{0} wasn't found in translations.", message.Value.Number), LogLevel.Error);
                }
                else
                    sb.AppendLine(storeMessage);
            }

            if (!string.IsNullOrEmpty(item.AdditionalItemInfo.DetailedItemDescription))
            {
                sb.AppendLine(item.AdditionalItemInfo.DetailedItemDescription);
            }

            if (!string.IsNullOrEmpty(item.AdditionalItemInfo.AllergyInformation))
            {
                sb.AppendLine(item.AdditionalItemInfo.AllergyInformation);
            }

            foreach (AvailablePromotion ap in item.AvailablePromotions)
                sb.AppendLine(ap.ShortDescription);

            if (!string.IsNullOrEmpty(item.AdditionalItemInfo.AdditionalInformation))
            {
                sb.AppendLine(item.AdditionalItemInfo.AdditionalInformation);
            }

            return sb.ToString();
        }

        /// <summary>
        /// MvvmCross calls this with the navigation parameter before the view lifecycle runs, and
        /// the value waits here for ViewAppearing.
        /// </summary>
        public void Prepare(ItemAddedEventArgs parameter)
        {
            _addedItemArgs = parameter;
        }
    }
}
