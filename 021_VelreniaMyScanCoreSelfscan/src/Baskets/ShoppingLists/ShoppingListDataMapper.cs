/*
 * Copies a shopping list into basket shopping list items, one for each source item and in the same
 * order. Each copy keeps the id, item id, barcode, description, quantity and department.
 */
using Velrenia.MyScan.Core.Baskets.ShoppingLists;
using Velrenia.MyScan.Core.ShoppingLists;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.ShoppingLists
{
    internal static class ShoppingListDataMapper
    {
        public static BasketShoppingListData Map(ShoppingListData shoppingListData)
        {
            var items = new List<BasketShoppingListItem>();
            foreach (var shoppingListItem in shoppingListData.Items)
            {
                items.Add(new BasketShoppingListItem(
                    shoppingListItem.Id,
                    shoppingListItem.ItemId,
                    shoppingListItem.Barcode,
                    shoppingListItem.Description,
                    shoppingListItem.Quantity,
                    shoppingListItem.Department));
            }

            // Check-off flags are not set here; new items start with whatever the
            // BasketShoppingListItem constructor gives them.
            return new BasketShoppingListData(shoppingListData.Id, shoppingListData.Name, items);
        }
    }
}
