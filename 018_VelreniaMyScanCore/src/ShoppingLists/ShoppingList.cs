namespace Velrenia.MyScan.Core.ShoppingLists
{
    /// <summary>
    /// A shopping list of a customer, without its items.
    /// </summary>
    public sealed class ShoppingList
    {
        public ShoppingList(string name, int id)
        {
            Name = name;
            Id = id;
        }

        public int Id { get; }

        public string Name { get; }
    }
}
