/*
 * One entry of a shopping list tied to a basket: a fixed id, item id, barcode, description,
 * quantity and department, plus two flags that code inside the assembly can change. Each new entry
 * starts not checked off and allowed to be checked off by hand.
 */
namespace Velrenia.MyScan.Core.Baskets.ShoppingLists
{
  public sealed class BasketShoppingListItem
  {
    internal BasketShoppingListItem(
      int id,
      string itemId,
      string barcode,
      string description,
      int quantity,
      string department)
    {
      Id = id;
      ItemId = itemId;
      Barcode = barcode;
      Description = description;
      Quantity = quantity;
      Department = department;
      CanBeManuallyCheckedOff = true;
    }

    internal int Id { get; }

    internal string ItemId { get; }

    public string Barcode { get; }

    public string Description { get; }

    public int Quantity { get; }

    public string Department { get; }

    public bool CheckedOff { get; internal set; }

    public bool CanBeManuallyCheckedOff { get; internal set; }
  }
}
