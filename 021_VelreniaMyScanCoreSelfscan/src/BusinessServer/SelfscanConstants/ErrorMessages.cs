/*
 * Failure texts, one per business-server operation, each grouped under a comment naming the method
 * it belongs to. They are const strings, so their values are copied into every caller at compile
 * time, and callers must be rebuilt to pick up a change. The namespace ends in SelfscanConstants,
 * the same name as the static class in Velrenia.MyScan.Core.Selfscan. Inside the BusinessServer
 * namespace, the simple name SelfscanConstants resolves to this namespace, so that class needs
 * qualification there.
 */
namespace Velrenia.MyScan.Core.Selfscan.BusinessServer.SelfscanConstants
{
    ///<summary>
    ///Business Server error messages standard
    ///</summary>
    static class ErrorMessages
    {
        // Methods called by processors - endTrip
        public const string EndTrip = "Could not finish the basket!";

        //Methods called by processors - getDigitalReceipt
        public const string GetDigitalReceipt = "Could not get the digital receipt!";

        // Methods called by processors - getCoupons
        public const string GetCoupons = "Could not get the coupons!";

        // Methods used by startup process - sendDeviceTakenFailedLog
        public const string SendDeviceTakenFailedLog = "Could not send the device log!";

        // Methods used by startup process - setApplicationState
        public const string SetApplicationState = "Could not set the application state!";

        // Methods used by startup process - getProgramStoreParameters
        public const string GetProgramStoreParameters = "Could not get the initialization parameters!";

        // Methods used by processors - cancelTrip
        public const string CancelTrip = "Could not cancel the basket!";

        // Methods used by processors - startShoppingTrip
        public const string StartShoppingTrip = "Could not start the basket!";

        // Methods used by processors -  getHistoricalBaskets
        public const string GetHistoricalBaskets = "Could not get the historical baskets!";

        // Methods used by processors -  getHistoricalItems
        public const string GetHistoricalItems = "Could not get the historical basket's items!";

        // Method to get the shoppingLists
        public const string GetShoppingLists = "Could not get the shopping lists!";

        // Method to get the shoppingLists with the default list
        public const string GetShoppingListsWithDefault = "Could not get the shopping lists with default!";

        // Method to get the shoppingList items
        public const string GetShoppingListItems = "Could not get the shopping list's items!";

        // Method to delete a shoppingList
        public const string DeleteShoppingList = "Could not delete the shopping list!";

        // Method to create a shoppingList
        public const string CreateNewShoppingList = "Could not create the shopping list!";

        // Method to save a shoppingList
        public const string SaveShoppingList = "Could not update the shopping list!";

        // Method to get items by description
        public const string GetItemsByDescription = "Could not retrieve items by description!";

        // Method to get items by barcode
        public const string GetItemByBarcode = "Could not retrieve items by barcode!";

        // Method to set the default shoppingList
        public const string SetDefaultShoppingList = "Could not set shopping list as default!";

        /// <summary>
        /// Failure text for SendMessageToHostess on the business server client.
        /// </summary>
        public const string SendMessageToHostess = "Could not send the message to the hostess!";

        /// <summary>
        /// Pairs with GetSystemAdvertisements and its async twin, both of which return an
        /// AdvertisementMapping.
        /// </summary>
        public const string GetSystemAdvertisementsMapping = "Could not retrieve the system advertisements!";

        /// <summary>
        /// Pairs with GetDynamicAdvertisements, the card-number-based lookup, and its async twin.
        /// </summary>
        public const string GetDynamicAdvertisementsMapping = "Could not retrieve the customer advertisements!";

        /// <summary>
        /// Failure text for VerifyAge, the client call that AgeVerificationService forwards to.
        /// </summary>
        public const string VerifyAge = "Could not verify the age!";

        /// <summary>
        /// Failure text for GetCustomerDataInfo, which looks up data by card number.
        /// </summary>
        public const string GetCustomerDataInfo = "Could not retrieve the customer data!";

        /// <summary>
        /// Failure text for RegisterLoyaltyCustomer, which reports success as a bool.
        /// </summary>
        public const string RegisterLoyaltyCustomer = "Could not register the customer!";
        
        /// <summary>
        /// Failure text for GetShoppingTripDataByTicketIdAnyStatus, the client's shopping-trip data
        /// call.
        /// </summary>
        public const string ShoppingTripData = "Could not get the shopping trip data!";
    }
}
