/*
 * Tracks a shopping list attached to a basket, which is active while mapped list data is held and
 * inactive once that data is dropped. Users can check items off, or undo that, while the basket is
 * started or being abandoned. Basket adds and removes tick or clear matching entries by barcode
 * through ChangeItemCheckedOff. Manual check-off changes always raise ItemCheckedOffChanged, and
 * basket-driven changes raise it only when raiseEvent is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.ShoppingLists;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.ShoppingLists;
using Selfscan.Shopping;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.ShoppingLists
{
    internal class ShoppingList : IShoppingList
    {
        public event EventHandler<ItemCheckedOffChangedEventArgs> ItemCheckedOffChanged;

        public int Id => _data?.Id ?? 0;

        /// <summary>
        /// Count properties return 0 when no list is active. Items returns null then, while
        /// ItemsNotCheckedOff returns an empty list.
        /// </summary>
        public int TotalItems => _data?.Items.Count() ?? 0;

        public int TotalQuantity => _data?.Items.Sum(i => i.Quantity) ?? 0;

        public bool IsActive => _data != null;

        public IEnumerable<BasketShoppingListItem> Items => _data?.Items;

        public IEnumerable<BasketShoppingListItem> ItemsNotCheckedOff => _data?.Items?.Where(i => !i.CheckedOff) ?? new List<BasketShoppingListItem>();

        public string Name => _data?.Name;

        private readonly IBasket _basket;
        /// <summary>
        /// Null means no list is active; Deactivate sets it back to null.
        /// </summary>
        private BasketShoppingListData _data;

        internal ShoppingList(IBasket basket)
        {
            _basket = basket ?? throw new ArgumentNullException("basket");
        }

        public void Activate(ShoppingListData shoppingListData)
        {
            ParameterCheck.CheckNotNull(shoppingListData, "shoppingListData");
            CheckBasketActive("Activate");

            // Activating replaces any list that is already active, without deactivating it first.
            _data = ShoppingListDataMapper.Map(shoppingListData);
            LogService.Instance.Info("Shopping List \"" + _data.Name + "\" was activated!");
        }

        public void Deactivate()
        {
            // Deactivation is allowed in StartFinished as well as in the two active states, so a
            // finished basket can still drop its list. Any other state throws, and with no list
            // active the call does nothing.
            if ((_basket.BasketState != BasketState.Started && _basket.BasketState != BasketState.AbandoningBasket) &&
                (_basket.BasketState != BasketState.StartFinished))
            {
                throw new InvalidBasketOperationException(_basket, "ShoppingList.Deactivate");
            }

            if (_data != null)
            {
                // The data is kept in a local variable only so its name can be logged after the
                // field is cleared.
                var data = _data;
                _data = null;

                LogService.Instance.Info("Shopping List \"" + data.Name + "\" was deactivated!");
            }
        }

        private void CheckBasketActive(string methodName)
        {
            if ((_basket.BasketState != BasketState.Started) && (_basket.BasketState != BasketState.AbandoningBasket))
            {
                throw new InvalidBasketOperationException(_basket, "ShoppingList." + methodName);
            }
        }

        private void CheckShoppingListActive(string methodName)
        {
            if (_data == null)
            {
                throw new InvalidBasketOperationException(_basket, "ShoppingList." + methodName);
            }
        }

        public void CheckOff(BasketShoppingListItem basketShoppingListItem)
        {
            ParameterCheck.CheckNotNull(basketShoppingListItem, "basketShoppingListItem");
            CheckBasketActive("CheckOff");
            CheckShoppingListActive("CheckOff");

            // Items are matched by Id, not by reference. An unknown item, or one whose
            // CanBeManuallyCheckedOff is false, is ignored without an error.
            if (TryGetItem(basketShoppingListItem, out var item) && item.CanBeManuallyCheckedOff)
            {
                item.CheckedOff = true;
                // Manual changes always raise the event, with no basket item attached.
                RaiseItemCheckedOffChanged(item, null);

                LogService.Instance.Info("Shopping List item: \"" + basketShoppingListItem.Description + "\" was checked off!");
            }
        }

        public void UndoCheckOff(BasketShoppingListItem basketShoppingListItem)
        {
            ParameterCheck.CheckNotNull(basketShoppingListItem, "basketShoppingListItem");
            CheckBasketActive("CheckOff");
            CheckShoppingListActive("CheckOff");

            if (TryGetItem(basketShoppingListItem, out var item) && item.CanBeManuallyCheckedOff)
            {
                item.CheckedOff = false;
                RaiseItemCheckedOffChanged(item, null);

                LogService.Instance.Info("Shopping List item: \"" + basketShoppingListItem.Description + "\" checked off was undone!");
            }
        }

        private bool TryGetItem(BasketShoppingListItem basketShoppingListItem, out BasketShoppingListItem item)
        {
            // Callers must confirm that a list is active first, because _data is dereferenced
            // here.
            item = _data.Items.FirstOrDefault(i => i.Id == basketShoppingListItem.Id);
            return item != null;
        }

        internal void ChangeItemCheckedOff(bool isBasketAdd, AbstractItem item, int itemQuantity, bool raiseEvent)
        {
            if (_data == null || item == null)
            {
                return;
            }

            // An add looks at the first entry with this barcode that is not yet checked off. A
            // remove looks at the last entry with this barcode that is checked off.
            var shoppingListItem = isBasketAdd ?
                _data.Items.Where(si => si.CheckedOff != isBasketAdd).FirstOrDefault(si => si.Barcode ==  item.Barcode)
                : _data.Items.Where(si => si.CheckedOff != isBasketAdd).LastOrDefault(si => si.Barcode == item.Barcode);

            if (shoppingListItem == null)
            {
                return;
            }

            // Example with an entry for quantity 3: an add reporting itemQuantity 3 or more checks
            // it off and locks it against manual changes. A remove reporting itemQuantity 1 clears
            // it and unlocks it. An add below 3, or a remove at 3 or more, changes nothing,
            // because the chosen entry is already in that state.
            if (!(itemQuantity < shoppingListItem.Quantity))
            {
                if (!shoppingListItem.CheckedOff)
                {
                    shoppingListItem.CheckedOff = true;
                    shoppingListItem.CanBeManuallyCheckedOff = false;

                    if (raiseEvent)
                    {
                         RaiseItemCheckedOffChanged(shoppingListItem, item);
                    }
                }
            }
            else
            {
                if (shoppingListItem.CheckedOff)
                {
                    shoppingListItem.CanBeManuallyCheckedOff = true;
                    shoppingListItem.CheckedOff = false;

                    if (raiseEvent)
                    {
                        RaiseItemCheckedOffChanged(shoppingListItem, item);
                    }
                }
            }
        }

        private void RaiseItemCheckedOffChanged(BasketShoppingListItem shoppingListItem, AbstractItem item)
        {
            ItemCheckedOffChanged?.Invoke(this, new ItemCheckedOffChangedEventArgs(shoppingListItem, item));
        }
    }
}
