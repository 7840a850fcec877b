using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.ShoppingLists
{
    /// <summary>
    /// Decorator which will write status and error information to the log.
    /// </summary>
    internal class LogShoppingListService : IShoppingListService
    {
        private readonly IShoppingListService _shoppingListService;
        private readonly LogExecutor _logExecutor;

        public LogShoppingListService(IShoppingListService shoppingListService)
        {
            _shoppingListService = shoppingListService ?? throw new ArgumentNullException(nameof(shoppingListService));
            _logExecutor = new LogExecutor(GetType().Name);
        }

        public IEnumerable<ShoppingList> GetActive(string customerId) => _logExecutor.Execute(nameof(GetActive), () => _shoppingListService.GetActive(customerId));

        public ShoppingListsResultDto GetActiveWithDefault(string customerId) => _logExecutor.Execute(nameof(GetActiveWithDefault), () => _shoppingListService.GetActiveWithDefault(customerId));

        public Task<ShoppingListsResultDto> GetActiveWithDefaultAsync(string customerId) => _logExecutor.Execute(nameof(GetActiveWithDefaultAsync), () => _shoppingListService.GetActiveWithDefaultAsync(customerId));

        public ShoppingListData GetShoppingListWithItems(ShoppingList shoppingList) => _logExecutor.Execute(nameof(GetShoppingListWithItems), () => _shoppingListService.GetShoppingListWithItems(shoppingList));

        public IEnumerable<ShoppingListItem> GetShoppingListItems(int shoppingListId) => _logExecutor.Execute(nameof(GetShoppingListItems), () => _shoppingListService.GetShoppingListItems(shoppingListId));

        public Task<IEnumerable<ShoppingListItem>> GetShoppingListItemsAsync(int shoppingListId) => _logExecutor.Execute(nameof(GetShoppingListItemsAsync), () => _shoppingListService.GetShoppingListItemsAsync(shoppingListId));

        public ShoppingList Create(string customerId, string listName) => _logExecutor.Execute(nameof(Create), () => _shoppingListService.Create(customerId, listName));

        public void Delete(ShoppingList shoppingList) => _logExecutor.Execute(nameof(Delete), () => _shoppingListService.Delete(shoppingList));

        public bool Update(ShoppingListData shoppingListData) => _logExecutor.Execute(nameof(Update), () => _shoppingListService.Update(shoppingListData));

        public IEnumerable<ShoppingListItem> GetItemsByDescription(string description, string language) => _logExecutor.Execute(nameof(GetItemsByDescription), () => _shoppingListService.GetItemsByDescription(description, language));

        public ShoppingListItem GetItemByBarcode(string barcode) => _logExecutor.Execute(nameof(GetItemByBarcode), () => _shoppingListService.GetItemByBarcode(barcode));

        public bool SetDefaultShoppingList(string customerId, ShoppingList shoppingList) => _logExecutor.Execute(nameof(SetDefaultShoppingList), () => _shoppingListService.SetDefaultShoppingList(customerId, shoppingList));
    }
}
