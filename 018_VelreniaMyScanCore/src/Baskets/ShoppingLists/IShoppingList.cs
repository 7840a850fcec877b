using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.ShoppingLists;

namespace Velrenia.MyScan.Core.Baskets.ShoppingLists
{
    public interface IShoppingList
    {

        /// <summary>
        /// True if shoppinglist is activated. Shoppinglist is deactivate when a Basket is reset.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// The ID of the shoppingist i.e `124`
        /// </summary>
        int Id { get; }

        /// <summary>
        /// The items in the shoppinglist
        /// </summary>
        IEnumerable<BasketShoppingListItem> Items { get; }

        /// <summary>
        /// The totalt number of items in the shoppinglist
        /// </summary>
        int TotalItems { get; }

        /// <summary>
        /// Total quantity of items in the shoppinglist
        /// </summary>
        int TotalQuantity { get; }

        /// <summary>
        /// All uncheckedoff items from this shoppinglist. i.e. not currently added.
        /// </summary>
        IEnumerable<BasketShoppingListItem> ItemsNotCheckedOff { get; }

        /// <summary>
        /// Name of the shoppinglist i.e `Favorites`
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Activate the basket shoppingList. If active all added items will check off items in
        /// the shoppingList.
        /// </summary>
        /// <param name="shoppingListData">The shoppingListData to active</param>
        void Activate(ShoppingListData shoppingListData);

        /// <summary>
        /// Deactivate the basket shoppingList.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Sets item as check off, changes value in `BasketShoppingListItem.Checked` to true.
        /// </summary>
        /// <param name="basketShoppingListItem">The BasketShoppingListItem to set as check offed</param>
        void CheckOff(BasketShoppingListItem basketShoppingListItem);

        /// <summary>
        /// Sets item as not checked off, changes value in `BasketShoppingListItem.Checked` to false
        /// </summary>
        /// <param name="basketShoppingListItem">The BasketShoppingListItem to set as not checked off</param>
        void UndoCheckOff(BasketShoppingListItem basketShoppingListItem);
        /// <summary>
        /// An checked off item got its state changed.
        /// </summary>
        event EventHandler<ItemCheckedOffChangedEventArgs> ItemCheckedOffChanged;
    }

}
