using System.Collections.Generic;

namespace Velrenia.MyScan.Core.ShoppingLists
{
    /// <summary>
    /// A shopping list with its items.
    /// </summary>
    public sealed class ShoppingListData
    {
        public ShoppingListData(int id, string name, IEnumerable<ShoppingListItem> items)
        {
            Id = id;
            Name = name;
            Items = items;
        }

        public int Id { get; }

        public string Name { get; }

        public IEnumerable<ShoppingListItem> Items { get; }
    }
}
