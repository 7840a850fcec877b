/*
 * Holds the state of one shopping session in a replaceable singleton: cart view models, totals
 * text, selection, store and customer data, and a per-barcode message history. Clear and
 * ClearButKeepCustomerId swap Instance for a fresh object, so constructor defaults and property
 * initializers come back while the kept values are copied over. LoadItems reads the compressed
 * basket view built from the static CoreAppEngine, rebuilds CartItems and fills the totals
 * strings, and the lookup methods search the same cached view. Basket identifiers are persisted
 * through the shared preferences service resolved from the MvvmCross container.
 */
using System.Collections.ObjectModel;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Shared.Converters;
using Velrenia.MyScan.Shared.Enums;
using Velrenia.MyScan.Shared.Formaters;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;
using Velrenia.MyScan.Shared.Models;
using System.Collections.Generic;
using System;
using MvvmCross;


using System.Linq;
using Velrenia.MyScan.Core.AppEngine;
using ItemMessage = Velrenia.MyScan.Shared.Models.ItemMessage;

namespace Velrenia.MyScan.Shared
{
    public sealed class Session
    {
        /// <summary>
        /// Static, so it survives Clear; the compressed basket view is built from its Basket.
        /// </summary>
        public static IAppEngine CoreAppEngine { get; set; }

        public int MaxItemsPerTicket { get; set; } = AppConstants.MaxItemsPerTicketDefaultValue;

        public int MaxValueItemsSelectionSpinner { get; set; } = AppConstants.MaxValueItemsSelectionSpinnerDefaultValue;

        public bool SuppressAgeLimitationMessages { get; set; } = AppConstants.SuppressAgeLimitationMessagesDefaultValue;

        /// <summary>
        /// Cached view; it returns to null only when a new Session is created, since nothing here
        /// resets it.
        /// </summary>
        private IBasketView _compressedBasketView;

        private Session()
        {
            CartItems = new ObservableCollection<CartItemViewModel>();
            _itemMessages = new Dictionary<string, List<ItemMessage>>();
            CurrentLanguage = AppConstants.DefaultApplicationLanguage;
            TerminalIdentificationData = new TerminalIdentificationData();
        }

        /// <summary>
        /// Clear reassigns this, so code that kept a reference to the old object keeps seeing the
        /// old values.
        /// </summary>
        public static Session Instance { get; private set; } = new Session();

        /// <summary>
        /// Clears all variable values expect the customer id. 
        /// </summary>
        public static void ClearButKeepCustomerId()
        {
            // Read before Clear, because Clear replaces Instance and the new object starts with
            // CustomerId null.
            string customerId = Session.Instance.CustomerId;
            Clear();
            Session.Instance.CustomerId = customerId;
        }

        /// <summary>
        /// Clears all variable values, except store number and device type
        /// </summary>
        public static void Clear()
        {
            var storenumber = Session.Instance.StoreNumber;
            var isEnterpriseDevice = Session.Instance.IsEnterpriseDevice;

            // Everything else goes back to defaults: empty CartItems, empty message history,
            // default language, new TerminalIdentificationData, null strings and an empty
            // basket-view cache.
            Instance = new Session { StoreNumber = storenumber, IsEnterpriseDevice = isEnterpriseDevice };
        }

        /// <summary>
        /// Static field, so Clear leaves it unchanged.
        /// </summary>
        public static int MobileDeviceType = 0;

        public ObservableCollection<CartItemViewModel> CartItems { get; private set; }

        public bool IsHostessBarcodeScannedFlow { get; set; }

        public string SelectedItemId { get; set; }

        public string ExpandedItemId { get; set; }


        public string TotalItems { get; set; }

        public string Totals { get; set; }

        public string Savings { get; set; }

        public string CustomerId { get; set; }

        public bool IsEnterpriseDevice { get; set; }

        public Type PreviousViewModel { get; set; }

        public Languages CurrentLanguage { get; set; }

        public string DefaultServiceURL { get; set; }

        public string ServiceURL { get; set; }

        public string StoreNumber { get; set; }

        public string BasketId { get; set; }

        public string StoreName { get; set; }

        public TerminalIdentificationData TerminalIdentificationData { get; set; }

        /// <summary>
        /// Contains the messages for the scanned item
        /// </summary>
        private Dictionary<string, List<ItemMessage>> _itemMessages = new Dictionary<string, List<ItemMessage>>();

        public CartItemViewModel GetSelectedItem()
        {
            // Null when no cart item's Id equals SelectedItemId.
            return CartItems.FirstOrDefault(i => i.Id == SelectedItemId);
        }

        /// <summary>
        /// Gets the basket viewere in case is precessed according to its state
        /// </summary>
        private IBasketView CompressedBasketView
        {
            get
            {
                // The view is built once and then cached. If the factory yields null (no engine,
                // no basket, or a basket in PrintingReceipt or Paying), the field stays null and
                // the next access tries again. For example, a read during Paying gives null, and a
                // read after the state has changed builds the view and keeps it.
                return _compressedBasketView ?? (_compressedBasketView = MvvmCross.Mvx.IoCProvider.Resolve<IErrorHandlerService>().Execute(() =>
                {
                    IBasketView result = null;
                    if (CoreAppEngine?.Basket != null)
                    {
                        if (CoreAppEngine.Basket.BasketState != BasketState.PrintingReceipt && CoreAppEngine.Basket.BasketState != BasketState.Paying)
                        {
                            result = CoreAppEngine.Basket.CreateCompressedView(new CompressedBasketViewOptions { IntegrateContainers = true });
                        }
                    }
                   
                    return result;

                }));
            }
        }

        /// <summary>
        /// Loads the items from the BasketView
        /// </summary>
        public void LoadItems()
        {
            // When the view or its Items is null, CartItems and the totals keep their earlier
            // values.
            var view = CompressedBasketView;
            if (view?.Items != null)
            {
                // CartItems is replaced by a new collection rather than updated in place.
                CartItems = BasketItemToCartItemConverter.ConvertSourceList(view.Items);
                SetTotalsInfo(view);
            }
        }

        /// <summary>
        /// Set the totals info for cart screen
        /// </summary>
        /// <param name="basketView">the cart view</param>
        private void SetTotalsInfo(IBasketView basketView)
        {
            int quantity = 0;
            // Counts units, not lines: two items with quantities 2 and 3 give TotalItems "5".
            foreach (var item in basketView.Items)
            {
                quantity += item.Quantity;
            }
            var priceInfo = basketView.Price;
            Totals = PriceFormater.FormatWhole(priceInfo.NetPrice);
            TotalItems = quantity.ToString();
            // Savings is the sum of item, liquidation and promotion discounts, formatted the same
            // way as Totals.
            Savings = MyScan.Shared.Formaters.PriceFormater.FormatWhole(priceInfo.ItemDiscount + priceInfo.LiquidationDiscount + priceInfo.PromotionDiscount);
        }

        /// <summary>
        /// Gets selected item from the basket
        /// </summary>
        public ViewItem GetSelectedBasketItem()
        {
            ViewItem result = null;
            var view = CompressedBasketView;
            if (view != null)
            {
                // The first item with a matching Id wins. The result is null when there is no view
                // or no Id matches; GetBasketItem searches the same way with a caller-supplied id.
                foreach (var viewItem in view.Items)
                {
                    if (viewItem.Id == SelectedItemId)
                    {
                        result = viewItem;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets item from the basket by id
        /// </summary>
        public ViewItem GetBasketItem(string itemId)
        {
            ViewItem result = null;
            var view = CompressedBasketView;
            if (view != null)
            {
                foreach (var viewItem in view.Items)
                {
                    if (viewItem.Id == itemId)
                    {
                        result = viewItem;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks if a certain message for a barcode was alredy displayed 
        /// </summary>
        /// <param name="itemBarcode">Item barcode</param>
        /// <param name="message">Message</param>
        public bool CheckLidMessageAlreadyAppeared(string itemBarcode, ItemMessage message)
        {
            // On the first sighting of a barcode, the message is stored and the method returns
            // false.
            if (!_itemMessages.ContainsKey(itemBarcode))
            {
                List<ItemMessage> messages = new List<ItemMessage> { message };
                _itemMessages.Add(itemBarcode, messages);
                return false;
            }
            List<ItemMessage> messagesForBarcode = _itemMessages[itemBarcode];
            // A barcode mapped to a null or empty list returns false without storing the message.
            if (messagesForBarcode == null || messagesForBarcode.Count == 0)
            {
                return false;
            }

            // Messages are compared by Number only. Example for barcode "123": Number 5 gives
            // false and is stored, Number 5 again gives true, and Number 7 gives false and is
            // added, so both 5 and 7 are remembered.
            foreach (ItemMessage savedMessage in messagesForBarcode)
            {
                if (savedMessage.Number == message.Number)
                    return true;
            }
            messagesForBarcode.Add(message);
            return false;
        }

        /// <summary>
        /// Clear the basketId saved
        /// </summary>
        public void ClearBasketId()
        {
            // Writes an empty string rather than removing the key.
            ISharedPreferencesService preferencesService =  MvvmCross.Mvx.IoCProvider.Resolve<ISharedPreferencesService>();
            preferencesService.Put(SharedPreferencesKeysConstants.BasketId, "");
        }

        /// <summary>
        /// Save basket data for possible recovery
        /// </summary>
        /// <param name="basketData"></param>
        public void StoreBasketData(BasketStartData basketData)
        {
            // The four values go under separate keys; of these, ClearBasketId resets only the
            // basket id.
            ISharedPreferencesService preferencesService =  MvvmCross.Mvx.IoCProvider.Resolve<ISharedPreferencesService>();
            preferencesService.Put(SharedPreferencesKeysConstants.BasketId, basketData.BasketId);
            preferencesService.Put(SharedPreferencesKeysConstants.CustomerId, basketData.CustomerId);
            preferencesService.Put(SharedPreferencesKeysConstants.LanguageCode, basketData.Language);
            preferencesService.Put(SharedPreferencesKeysConstants.StoreId, basketData.StoreId);
        }
    }
}
