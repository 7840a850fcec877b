namespace Velrenia.MyScan.Core.ShoppingLists
{
    /// <summary>
    /// An item of a shopping list.
    /// </summary>
    public sealed class ShoppingListItem
    {
        public ShoppingListItem(int id, string itemId, string barcode, string description, int quantity, string department)
        {
            Id = id;
            ItemId = itemId;
            Barcode = barcode;
            Description = description;
            Quantity = quantity;
            Department = department;
        }

        public ShoppingListItem(string barcode, int quantity, string itemId, string description)
            : this(0, itemId, barcode, description, quantity, null)
        {
        }

        public int Id { get; }

        public string ItemId { get; }

        public string Barcode { get; }

        public string Description { get; }

        public int Quantity { get; }

        public string Department { get; }
    }
}
