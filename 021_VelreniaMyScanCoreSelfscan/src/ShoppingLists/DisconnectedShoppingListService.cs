/*
 * Implements the shopping list service contract with no backing server: every call logs its method
 * name and returns a placeholder or empty result instead of doing work. Placeholder lists have an
 * empty name and id -1, lookups return empty collections, and the boolean writes return false. The
 * async variants wrap the same results in already completed tasks, so callers get consistent no-op
 * answers.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.Selfscan.StorageFilePath;
using Velrenia.MyScan.Core.ShoppingLists;
using Velrenia.Selfscan.DTO;

namespace Velrenia.MyScan.Core.Selfscan.ShoppingLists
{
	public sealed class DisconnectedShoppingListService : IShoppingListService
	{
		public ShoppingList Create(string customerId, string listName)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.Create");
			// Ignores both arguments and returns a placeholder with an empty name and id -1 rather
			// than null.
			return new ShoppingList(string.Empty, -1);
		}

		public void Delete(ShoppingList shoppingList)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.Delete");
		}

		public IEnumerable<ShoppingList> GetActive(string customerId)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.GetActive");
			return new List<ShoppingList>();
		}

		public ShoppingListsResultDto GetActiveWithDefault(string customerId)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.GetActiveWithDefault");
			return new ShoppingListsResultDto(new ShoppingList(string.Empty, -1), new List<ShoppingList>());
		}

		public Task<ShoppingListsResultDto> GetActiveWithDefaultAsync(string customerId)
		{
			// Logs the same message as the synchronous version and returns a completed task, so
			// awaiting it never waits.
			LogService.Instance.Info("In DisconnectedShoppingListService.GetActiveWithDefault");
			return Task.FromResult(new ShoppingListsResultDto(new ShoppingList(string.Empty, -1), new List<ShoppingList>()));
		}

		public ShoppingListItem GetItemByBarcode(string barcode)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.GetItemByBarcode");
			// Returns the same placeholder item whatever barcode is passed, never null.
			return new ShoppingListItem(string.Empty, 0,"0","");
		}

		public IEnumerable<ShoppingListItem> GetItemsByDescription(string description, string language)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.GetItemsByDescription");
			return new List<ShoppingListItem>();
		}

		public ShoppingListData GetShoppingListWithItems(ShoppingList shoppingList)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.GetShoppingListWithItems");
			return new ShoppingListData(-1, string.Empty, new List<ShoppingListItem>());
		}

		public IEnumerable<ShoppingListItem> GetShoppingListItems(int shoppingListId)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.GetShoppingListWithItems");
			return new List<ShoppingListItem>();
		}

		public bool SetDefaultShoppingList(string customerId, ShoppingList shoppingList)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.SetDefaultShoppingList");
			// Returns false whatever the arguments are.
			return false;
		}

		public bool Update(ShoppingListData shoppingListData)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.Update");
			return false;
		}

		public Task<IEnumerable<ShoppingListItem>> GetShoppingListItemsAsync(int shoppingListId)
		{
			LogService.Instance.Info("In DisconnectedShoppingListService.GetShoppingListItemsAsync");
			// The cast makes the task's type Task<IEnumerable<ShoppingListItem>> as the interface
			// requires. Without it, Task.FromResult would produce Task<List<ShoppingListItem>>.
			return Task.FromResult(new List<ShoppingListItem>() as IEnumerable<ShoppingListItem>);
		}
	}
}
