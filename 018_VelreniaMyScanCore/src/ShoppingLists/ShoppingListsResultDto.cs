using System.Collections.Generic;

namespace Velrenia.MyScan.Core.ShoppingLists
{
    /// <summary>
    /// The active shopping lists of a customer and the default one among them.
    /// </summary>
    public sealed class ShoppingListsResultDto
    {
        public ShoppingListsResultDto(ShoppingList defaultShoppingList, IEnumerable<ShoppingList> shoppingLists)
        {
            DefaultShoppingList = defaultShoppingList;
            ShoppingLists = shoppingLists;
        }

        /// <summary>
        /// The default shopping list, or null if the customer has none.
        /// </summary>
        public ShoppingList DefaultShoppingList { get; }

        public IEnumerable<ShoppingList> ShoppingLists { get; }
    }
}
