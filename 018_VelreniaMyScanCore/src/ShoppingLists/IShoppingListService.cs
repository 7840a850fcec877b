using System.Collections.Generic;
using System.Threading.Tasks;

namespace Velrenia.MyScan.Core.ShoppingLists
{
    public interface IShoppingListService
    {
        /// <summary>
        /// Get all shopping lists from a groceryaccount specified by `customerId`. Only lists with `Status` as `Active`
        /// are returned.
        /// </summary>
        /// <param name="customerId">The ID of the groceryaccount that shoppinglist should be retrieved from.</param>
        /// <returns>A collection of <see cref="ShoppingList"/>.</returns>
        IEnumerable<ShoppingList> GetActive(string customerId);

        /// <summary>
        /// Get all shopping lists from a groceryaccount specified by `customerId`. Only lists with `Status` as `Active`
        /// are returned. Result will include IsDefaultList flag if a default list.
        /// </summary>
        /// <param name="customerId">The ID of the groceryaccount that shoppinglist should be retrieved from.</param>
        /// <returns>A collection of <see cref="ShoppingList"/>.</returns>
        ShoppingListsResultDto GetActiveWithDefault(string customerId);

        /// <summary>
        /// Get all shopping lists from a groceryaccount specified by `customerId`. Only lists with `Status` as `Active`
        /// are returned. Result will include IsDefaultList flag if a default list.
        /// </summary>
        /// <param name="customerId">The ID of the groceryaccount that shoppinglist should be retrieved from.</param>
        /// <returns>A collection of <see cref="ShoppingList"/>.</returns>
        Task<ShoppingListsResultDto> GetActiveWithDefaultAsync(string customerId);

        /// <summary>
        /// Retrieve items from a `ShoppingList`.
        /// </summary>
        /// <param name="shoppingList">The shopping list with the items</param>
        /// <returns>A ShoppingListData object created from a ShoppingList with items</returns>
        ShoppingListData GetShoppingListWithItems(ShoppingList shoppingList);

        /// <summary>
        /// Retrieve items from a shopping list specified by shoppingListId.
        /// </summary>
        /// <param name="shoppingListId">Id of the shoppinglist with the items</param>
        /// <returns>A enumerable collection of ShoppingListItems</returns>
        IEnumerable<ShoppingListItem> GetShoppingListItems(int shoppingListId);

        /// <summary>
        /// Retrieve items from a shopping list specified by shoppingListId.
        /// </summary>
        /// <param name="shoppingListId">Id of the shoppinglist with the items</param>
        /// <returns>A enumerable collection of ShoppingListItems</returns>
        Task<IEnumerable<ShoppingListItem>> GetShoppingListItemsAsync(int shoppingListId);

        /// <summary>
        /// Create a new Shoppinglist in a user specified customer list
        /// </summary>
        /// <param name="customerId">The ID of the groceryaccount where the shoppinglist should be created</param>
        /// <param name="listName">The name of the new shoppinglist</param>
        /// <returns>A ShoppingList object created in the customer list</returns>
        ShoppingList Create(string customerId, string listName);

        /// <summary>
        /// Delete a shoppinglist from a customer list
        /// </summary>
        /// <param name="shoppingList">The shoppinglist that should be deleted</param>
        void Delete(ShoppingList shoppingList);

        /// <summary>
        /// Update a customer shoppinglist with items
        /// </summary>
        /// <remarks>
        /// If shoppinglist doesn't exist items will not be updated
        /// </remarks>
        /// <param name="shoppingListData">ShoppingList object with items that will be added or removed from existing shoppinglist</param>
        /// <returns>true if update succeeded</returns>
        bool Update(ShoppingListData shoppingListData);

        /// <summary>
        /// Search an item by its name
        /// </summary>
        /// <param name="description">Search query that will be used, the query is minimum 3 characters</param>
        /// <param name="language">Language to be used when searching for the item</param>
        IEnumerable<ShoppingListItem> GetItemsByDescription(string description, string language);

        /// <summary>
        /// Search an item by the barcode
        /// </summary>
        /// <param name="barcode">Barcode to search for</param>
        /// <returns>a ShoppingListItem from the specific barcode</returns>
        ShoppingListItem GetItemByBarcode(string barcode);

        /// <summary>
        /// Set a specific customer shoppinglist as default
        /// </summary>
        /// <param name="customerId">The ID of the groceryaccount which the shoppinglist should be selected from</param>
        /// <param name="shoppingList">The shoppinglist which should be selected as default</param>
        /// <returns>A boolean which reflect the success of the operation</returns>
        bool SetDefaultShoppingList(string customerId, ShoppingList shoppingList);
    }
}
