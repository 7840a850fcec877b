/*
 * Serves a customer's shopping lists by calling the business server REST client and converting its
 * results with ShoppingListMapper. List reads ask only for lists with the active status code.
 * Delete and Update need the optional basket. They throw InvalidOperationException when it is null
 * and MyScanException when the target is the basket's active list, both before any server call.
 * Other argument checks also throw before the client is contacted.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Exceptions;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.MyScan.Core.ShoppingLists;
using Velrenia.Selfscan.DTO;

namespace Velrenia.MyScan.Core.Selfscan.ShoppingLists
{
	public class ShoppingListService : IShoppingListService
	{
		/// <summary>
		/// Required, and the constructor rejects null.
		/// </summary>
		private readonly IBusinessServerRestClient _businessServerRestClient;
		/// <summary>
		/// Optional, and only Delete and Update use it, to refuse changes to the list the basket is
		/// using.
		/// </summary>
		private readonly IBasket _basket;
		/// <summary>
		/// Passed to the three listing calls so only lists with this status come back.
		/// </summary>
		private const string _activeShoppingListStatus = "A";
		internal const string _listAlreadyAssignedMessageDelete = "A shopping list assigned to a basket cannot be deleted!";
		internal const string _listAlreadyAssignedMessageUpdate = "A shopping list assigned to a basket cannot be updated!";

		public ShoppingListService(IBusinessServerRestClient businessServerRestClient, IBasket basket = null)
		{
			_businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));
			_basket = basket;
		}

		public IEnumerable<ShoppingList> GetActive(string customerId)
		{
			ParameterCheck.CheckNotNull(customerId, nameof(customerId));

			var shoppingList = _businessServerRestClient.GetShoppingLists(customerId, _activeShoppingListStatus);
			return ShoppingListMapper.ListMap(shoppingList);
		}

		public ShoppingListsResultDto GetActiveWithDefault(string customerId)
		{
			ParameterCheck.CheckNotNull(customerId, nameof(customerId));

			var shoppingList = _businessServerRestClient.GetShoppingListsWithDefault(customerId, _activeShoppingListStatus);

			return ShoppingListMapper.DtoMap(shoppingList);
		}

		public async Task<ShoppingListsResultDto> GetActiveWithDefaultAsync(string customerId)
		{
			ParameterCheck.CheckNotNull(customerId, nameof(customerId));

			// Unlike GetShoppingListItemsAsync, this await has no ConfigureAwait(false), so it
			// resumes on the captured context.
			var listFromBus = await _businessServerRestClient.GetShoppingListsWithDefaultAsync(customerId, _activeShoppingListStatus);

			return ShoppingListMapper.DtoMap(listFromBus);
		}

		public ShoppingListData GetShoppingListWithItems(ShoppingList shoppingList)
		{
			ParameterCheck.CheckNotNull(shoppingList, nameof(shoppingList));

			var shoppingItems = _businessServerRestClient.GetShoppingListItems(shoppingList.Id);
			return ShoppingListMapper.DataMap(shoppingList, shoppingItems);
		}

		/// <summary>
		/// There is no argument check, so any id, including 0 or a negative one, is sent to the
		/// server as is.
		/// </summary>
		public IEnumerable<ShoppingListItem> GetShoppingListItems(int shoppingListId)
		{
			var shoppingItems = _businessServerRestClient.GetShoppingListItems(shoppingListId);
			return ShoppingListMapper.MapShoppingListItems(shoppingItems);
		}

		public async Task<IEnumerable<ShoppingListItem>> GetShoppingListItemsAsync(int shoppingListId)
		{
			var shoppingItems = await _businessServerRestClient.GetShoppingListItemsAsync(shoppingListId).ConfigureAwait(false);
			return ShoppingListMapper.MapShoppingListItems(shoppingItems);
		}

		public ShoppingList Create(string customerId, string listName)
		{
            // Unlike ParameterCheck, this also rejects empty and whitespace values, still as
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(customerId))
            {
                throw new ArgumentNullException(nameof(customerId));
            }

            if (string.IsNullOrWhiteSpace(listName))
            {
                throw new ArgumentNullException(nameof(listName));
            }

            var shoppingListId = _businessServerRestClient.CreateNewShoppingList(customerId, listName);
			// The returned list uses the caller's name and the id the server assigned.
			return new ShoppingList(listName, shoppingListId);
		}

		public void Delete(ShoppingList shoppingList)
		{
			ParameterCheck.CheckNotNull(shoppingList, nameof(shoppingList));
			CheckBasketNotNull("Delete");
			// Example: if the basket's active list has id 7, deleting list 7 throws and the server
			// is not called, while deleting list 8 proceeds.
			if (_basket.ShoppingList.IsActive && _basket.ShoppingList.Id == shoppingList.Id)
			{
				throw new MyScanException(_listAlreadyAssignedMessageDelete);
			}

			_businessServerRestClient.DeleteShoppingList(shoppingList.Id);
		}

		public bool Update(ShoppingListData shoppingListData)
		{
			ParameterCheck.CheckNotNull(shoppingListData, nameof(shoppingListData));
			CheckBasketNotNull("Update");
			// Same guard as Delete, compared against the data's id, and the items are mapped only
			// after it passes.
			if (_basket.ShoppingList.IsActive && _basket.ShoppingList.Id == shoppingListData.Id)
			{
				throw new MyScanException(_listAlreadyAssignedMessageUpdate);
			}

			// Each item's Department is sent as Tag.
			var items = ShoppingListMapper.ItemsReverseMap(shoppingListData.Items);

			return _businessServerRestClient.SaveShoppingList(shoppingListData.Id, shoppingListData.Name, items);
		}

		public bool SetDefaultShoppingList(string customerId, ShoppingList shoppingList)
		{
			ParameterCheck.CheckNotNull(customerId, nameof(customerId));
			ParameterCheck.CheckNotNull(shoppingList, nameof(shoppingList));

			return _businessServerRestClient.SetDefaultShoppingList(customerId, shoppingList.Id);
		}

		public IEnumerable<ShoppingListItem> GetItemsByDescription(string description, string language)
		{
			// Blank descriptions are rejected before any server call, and language is passed
			// through unchecked.
			if (string.IsNullOrWhiteSpace(description))
			{
				throw new ArgumentException(nameof(description));
			}

			return ShoppingListMapper.MapShoppingListItems(_businessServerRestClient.GetShoppingListItemsByDescription(description, language));
		}

		public ShoppingListItem GetItemByBarcode(string barcode)
		{
			if (string.IsNullOrWhiteSpace(barcode))
			{
				throw new ArgumentException(nameof(barcode));
			}

			return ShoppingListMapper.MapShoppingListItem(_businessServerRestClient.GetShoppingListItemByBarcode(barcode));
		}

		/// <summary>
		/// Delete and Update call this before reading the basket, so a missing basket becomes a
		/// named InvalidOperationException rather than a NullReferenceException.
		/// </summary>
		private void CheckBasketNotNull(string operationName)
		{
			if (_basket == null)
			{
				throw new InvalidOperationException("Operation " + operationName + " cannot be performed with a null basket.");
			}
		}
	}
}
