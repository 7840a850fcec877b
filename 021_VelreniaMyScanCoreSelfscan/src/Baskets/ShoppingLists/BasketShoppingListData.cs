using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.ShoppingLists;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.ShoppingLists
{
    /// <summary>
    /// The shopping list that is active in a basket, with the items that can be checked off.
    /// </summary>
    internal sealed class BasketShoppingListData
    {
        public BasketShoppingListData(int id, string name, IEnumerable<BasketShoppingListItem> items)
        {
            Id = id;
            Name = name;
            Items = items;
        }

        public int Id { get; }

        public string Name { get; }

        public IEnumerable<BasketShoppingListItem> Items { get; }
    }
}
