/*
 * Event data that pairs a shopping list entry, which is required, with a basket item, which may be
 * null, when the entry's checked-off state changes.
 */
using Velrenia.MyScan.Core.Baskets.Data;
using System;

namespace Velrenia.MyScan.Core.Baskets.ShoppingLists
{
  public sealed class ItemCheckedOffChangedEventArgs : EventArgs
  {
    public AbstractItem Item { get; }

    public BasketShoppingListItem ShoppingListItem { get; }

    internal ItemCheckedOffChangedEventArgs(BasketShoppingListItem shoppingListItem, AbstractItem item)
    {
      ShoppingListItem = shoppingListItem ?? throw new ArgumentNullException(nameof(shoppingListItem));
      Item = item;
    }
  }
}
