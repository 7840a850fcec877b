/*
 * Converts shopping list data between the shapes used with the business server client (Lists,
 * ShoppingItem and the server result DTO) and the app's ShoppingList, ShoppingListData and
 * ShoppingListItem types. The forward maps copy lists and items into new collections. The reverse
 * maps turn app items back into ShoppingItem objects for saving, putting Department into Tag.
 */
using Velrenia.MyScan.Core.ShoppingLists;
using VELRENIA.General.VELRENIAXml;
using System.Collections.Generic;
using System.Linq;

namespace Velrenia.MyScan.Core.Selfscan.ShoppingLists
{
	internal static class ShoppingListMapper
	{
		public static IEnumerable<ShoppingList> ListMap(IEnumerable<Lists> shoppingList)
		{
			var shoppingLists = new List<ShoppingList>();
			// A null input throws from the foreach, and an empty input gives an empty list.
			foreach (var list in shoppingList)
			{
				shoppingLists.Add(new ShoppingList(list.Name, list.Id));
			}
			return shoppingLists;
		}

		public static ShoppingListsResultDto DtoMap(VELRENIA.General.ShoppingLists.ShoppingListsResultDto shoppingListsResultDto)
		{
			// Picks the list whose id equals the default id. If none matches, the result's default
			// is null while all lists are still mapped.
			var defaultShoppingList = shoppingListsResultDto.ShoppingLists
				.FirstOrDefault(l => l.Id == shoppingListsResultDto.DefaultShoppingListId);
			return new ShoppingListsResultDto(
								defaultShoppingList != null ? new ShoppingList(defaultShoppingList.Name, defaultShoppingList.Id) : null,
								ListMap(shoppingListsResultDto.ShoppingLists));
		}

		public static ShoppingListData DataMap(ShoppingList shoppingList, IEnumerable<ShoppingItem> shoppingItems)
		{
			var items = MapShoppingListItems(shoppingItems);
			return new ShoppingListData(shoppingList.Id, shoppingList.Name, items);
		}

		public static IEnumerable<ShoppingListItem> MapShoppingListItems(IEnumerable<ShoppingItem> shoppingItems)
		{
			var items = new List<ShoppingListItem>();
			foreach (var shoppingItem in shoppingItems)
			{
				items.Add(MapShoppingListItem(shoppingItem));
			}
			return items;
		}

		public static ShoppingListItem MapShoppingListItem(ShoppingItem shoppingItem)
		{
			// NetPrice is not passed on, so it is dropped in this direction.
			return new ShoppingListItem(shoppingItem.Id, shoppingItem.ItemId, shoppingItem.Barcode, shoppingItem.Description,
				shoppingItem.Quantity, shoppingItem.Tag);
		}

		public static ShoppingItem ItemReverseMap(ShoppingListItem shoppingListItem)
		{
			return new ShoppingItem
			{
				Id = shoppingListItem.Id,
				ItemId = shoppingListItem.ItemId,
				Barcode = shoppingListItem.Barcode,
				Description = shoppingListItem.Description,
				Quantity = shoppingListItem.Quantity,
				Tag = shoppingListItem.Department
			};
		}

		/// <summary>
		/// Copies the same fields as ItemReverseMap, inline for each item, and NetPrice keeps its
		/// default of 0.
		/// </summary>
		public static ShoppingItem[] ItemsReverseMap(IEnumerable<ShoppingListItem> shoppingListItems)
		{
			var items = new List<ShoppingItem>();
			foreach (var shoppingListItem in shoppingListItems)
			{
				items.Add(new ShoppingItem
				{
					Id = shoppingListItem.Id,
					ItemId = shoppingListItem.ItemId,
					Barcode = shoppingListItem.Barcode,
					Description = shoppingListItem.Description,
					Quantity = shoppingListItem.Quantity,
					Tag = shoppingListItem.Department
				});
			}

			return items.ToArray();
		}
	}

	/// <summary>
	/// Field-only item record used with the business server client. None of the mappers here set or
	/// read NetPrice.
	/// </summary>
	public class ShoppingItem
	{
		public int Id;
		public string ItemId;
		public string Barcode;
		public string Description;
		public int Quantity;
		public string Tag;
		public int NetPrice;
	}
}
