/*
 * Holds the strings used to call the business server and its plugins: method names, parameter
 * names, a timestamp format, a content type and one program value. Each member is a constant or a
 * static readonly string, so none of them changes at run time. Many members share a value, such as
 * the card-number, store-number and list-id names. They are still separate fields, so editing one
 * leaves the others unchanged.
 */
namespace Velrenia.MyScan.Core.Selfscan.BusinessServer.SelfscanConstants
{
    public static class Requests
    {
        /// <summary>
        /// Unlike every other member this is a const, so its value is copied into each referencing
        /// assembly at compile time and a change needs those assemblies rebuilt. The static
        /// readonly strings are read at run time. Its value is the same text as its own name.
        /// </summary>
        public const string IsSelfscanEnginePluginUsedForShoppingList = "IsSelfscanEnginePluginUsedForShoppingList";
        /// <summary>
        /// Custom DateTime format giving 14 digits with no separators: four-digit year, month, day,
        /// 24-hour hour, minute and second. A time of 9:05:07 in the evening therefore ends in
        /// 210507. The @ prefix has no effect, since the string holds no backslashes.
        /// </summary>
        public static readonly string TimestampFormat = @"yyyyMMddHHmmss";

        public static readonly string BusinessServerStartShoppingTripQueueBustingParameter = "queueBusting";

        public static readonly string BusinessServerStartShoppingTripMultipleHandsetsConfirmedParameter = "multipleHandsetsConfirmed";

        public static readonly string BusinessServerCustomerIdParameter = "customerId";
        public static readonly string BusinessServerReceiptIdParameter = "receiptId";

        /// <summary>
        /// The value uses an upper-case ID, unlike the camelCase names around it, and equals
        /// BusinessServerCancelTripTicketIdParameter; keep the casing exactly as written.
        /// </summary>
        public static readonly string BusinessServerTicketIdParameter = "ticketID";
        public static readonly string BusinessServerEndTicketTicketVersionParameter = "ticketVersion";

        // Method URIs
        public static readonly string BusinessServerTripEndMethodUri = "TripEnd";
        /// <summary>
        /// These values are bare method names with no scheme, host or slash, so whoever builds a
        /// request must join them to a base address; the three trip-end names differ only by
        /// suffix.
        /// </summary>
        public static readonly string BusinessServerTripEndWithSynchronizeMethodUri = "TripEndWithSynchronize";
        public static readonly string BusinessServerTripEndWithTransferMethodUri = "TripEndWithTransfer";
        public static readonly string BusinessServerStartShoppingTripMethodUri = "StartShoppingTrip";
        public static readonly string BusinessServerGetDigitalReceiptMethodUri = "GetDigitalReceipt";
        public static readonly string BusinessServerGetCouponsMethodUri = "GetCoupons";
        public static readonly string BusinessServerDeviceLogUri = "WriteToDeviceLogByStoreNumber";

        // Get Coupons
        public static readonly string BusinessServerGetCouponsLanguage = "language";

        // DeviceLog
        public static readonly string BusinessServerDeviceLogTerminalId = "terminalId";
        public static readonly string BusinessServerDeviceLogMessage = "message";
        /// <summary>
        /// "storeNumber" is repeated in the historical-items, advertisement and hostess groups
        /// below; each copy must be edited on its own.
        /// </summary>
        public static readonly string BusinessServerStoreNumber = "storeNumber";

        // Get program Id
        public static readonly string BusinessServerCardNumber = "cardNumber";
        public static readonly string BusinessServerGetProgramIdMethodUri = "GetProgramId";
        public static readonly string BusinessServerGetProgramStoreParametersProgramName = "programName";
        public static readonly string BusinessServerGetParametersByProgramNameAndStoreNumberMethodUri = "GetParametersByProgramNameAndStoreNumber";
        /// <summary>
        /// Unlike its neighbours, this is a value to send rather than a parameter or method name.
        /// </summary>
        public static readonly string ProgramName = "MyScan";

        // CancelTrip
        public static readonly string BusinessServerCancelTripTicketIdParameter = "ticketID";
        public static readonly string BusinessServerCancelTripUri = "CancelTrip";
        /// <summary>
        /// Although it sits in the CancelTrip group, this is the historical-baskets method, and its
        /// wire name is GetHistoricTrips; match on that value, not the member name, when tracing
        /// server calls.
        /// </summary>
        public static readonly string BusinessServerGetHistoricalBasketsUri = "GetHistoricTrips";

        // Get Historical baskets
        public static readonly string BusinessServerGetHistoricalBasketsCardNumberParameter = "cardNumber";
        /// <summary>
        /// The values say "Trips" and "DaysSincePurchase" where the member names say "Baskets", so
        /// search by value when matching the server side.
        /// </summary>
        public static readonly string BusinessServerGetHistoricalBasketsMaxNumberOfBasketsParameter = "maxNumberOfTrips";
        public static readonly string BusinessServerGetHistoricalBasketsMaxNumberOfDaysSincePurchaseParameter = "maxNumberOfDaysSincePurchase";

        // Get Historical items
        public static readonly string BusinessServerGetHistoricalItemsUri = "GetHistoricItems";
        public static readonly string BusinessServerGetHistoricalItemsTransactionNumberParameter = "transactionNumber";
        public static readonly string BusinessServerGetHistoricalItemsCreateDateParameter = "createDate";
        public static readonly string BusinessServerGetHistoricalItemsStoreNumberParameter = "storeNumber";
        /// <summary>
        /// The value is written "scannerwallNumber" with a lower-case w, unlike the member name.
        /// </summary>
        public static readonly string BusinessServerGetHistoricalItemsScannerwallNumberParameter = "scannerwallNumber";

        // Get Advertisements
        public static readonly string BusinessServerGetDynamicAdvertisements = "GetDynamicAdvertisements";
        public static readonly string BusinessServerGetSystemAdvertisements = "GetSystemAdvertisements";
        /// <summary>
        /// The advertisement parameter values, "cardNumber", "storeNumber" and "language", repeat
        /// values defined in earlier groups.
        /// </summary>
        public static readonly string BusinessServerGenerateAdvertisementMappingCardNumberParameter = "cardNumber";
        public static readonly string BusinessServerGenerateAdvertisementMappingStoreNumberParameter = "storeNumber";
        public static readonly string BusinessServerGenerateAdvertisementMappingLanguageParameter = "language";
        /// <summary>
        /// This is a MIME content type, not a parameter name, even though it sits among the
        /// parameter names.
        /// </summary>
        public static readonly string BusinessServerGenerateAdvertisementMappingApplicationXmlContent = "application/xml";

        // Shopping List Plugin
        public static readonly string SsePluginGetShoppingListItemsUri = "GetShoppingList";
        public static readonly string SsePluginGetShoppingListsWithStatusUri = "GetShoppingListsWithStatus";
        public static readonly string SsePluginGetShoppingListsWithDefaultUri = "GetShoppingListsWithDefault";
        public static readonly string SsePluginCreateNewShoppingListUri = "CreateNewShoppingList";
        /// <summary>
        /// Deleting by id uses DeleteShoppingListByListId here, whereas the legacy set uses
        /// DeleteShoppingList.
        /// </summary>
        public static readonly string SsePluginDeleteShoppingListByListIdUri = "DeleteShoppingListByListId";
        public static readonly string SsePluginSaveShoppingListUri = "SaveShoppingList";
        public static readonly string SsePluginGetShoppingListItemsByDescriptionUri = "GetShoppingListItemsByDescription";
        public static readonly string SsePluginGetShoppingItemByBarcodeUri = "GetShoppingItemByBarcode";
        public static readonly string SsePluginSetDefaultShoppingListUri = "SetDefaultShoppingList";

        /// <summary>
        /// Parameter names in this group are plain camelCase; the legacy group prefixes many of the
        /// same names with n.
        /// </summary>
        public static readonly string SsePluginGetShoppingListCardNumberParameter = "cardNumber";
        public static readonly string SsePluginCreateNewShoppingListCardNumberParameter = "cardNumber";
        public static readonly string SsePluginCreateNewShoppingListListNameParameter = "listName";
        public static readonly string SsePluginSaveShoppingListListId = "listId";
        public static readonly string SsePluginSaveShoppingListListNameParameter = "listName";
        public static readonly string SsePluginGetShoppingListItemsListIdParameter = "listId";
        public static readonly string SsePluginDeleteShoppingListListIdParameter = "listId";
        public static readonly string SsePluginGetShoppingListStatusParameter = "status";
        /// <summary>
        /// The legacy counterpart of this value is "nDescriptionContains".
        /// </summary>
        public static readonly string SsePluginGetItemsByDescriptionDescriptionParameter = "descriptionContains";
        public static readonly string SsePluginGetItemsByDescriptionLanguageParameter = "languageCode";
        public static readonly string SsePluginGetItemByBarcodeBarcodeParameter = "barcode";
        public static readonly string SsePluginSetDefaultShoppingListListIdParameter = "listId";
        public static readonly string SsePluginSetDefaultShoppingListCardNumberParameter = "cardNumber";
        public static readonly string SsePluginGetShoppingListsWithDefaultCardNumberParameter = "cardNumber";
        public static readonly string SsePluginGetShoppingListsWithDefaultStatusParameter = "status";

        // Legacy Shopping List Plugin
        public static readonly string ShoppingListPluginGetShoppingListItemsUri = "GetShoppingList";
        /// <summary>
        /// The legacy list fetch is GetShoppingLists, and item search is GetItemsByDescription and
        /// GetItemByBarcode. These differ from the GetShoppingListItemsByDescription and
        /// GetShoppingItemByBarcode names used above.
        /// </summary>
        public static readonly string ShoppingListPluginGetShoppingListUri = "GetShoppingLists";
        public static readonly string ShoppingListPluginGetShoppingListsWithDefaultUri = "GetShoppingListsWithDefault";
        /// <summary>
        /// Creation uses the CreateNewShoppingListEx name here, not CreateNewShoppingList.
        /// </summary>
        public static readonly string ShoppingListPluginCreateNewShoppingListUri = "CreateNewShoppingListEx";
        public static readonly string ShoppingListPluginDeleteShoppingListUri = "DeleteShoppingList";
        public static readonly string ShoppingListPluginSaveShoppingListUri = "SaveShoppingList";
        public static readonly string ShoppingListPluginGetItemsByDescriptionUri = "GetItemsByDescription";
        public static readonly string ShoppingListPluginGetItemByBarcodeUri = "GetItemByBarcode";
        public static readonly string ShoppingListPluginSetDefaultShoppingListUri = "SetDefaultShoppingList";
        /// <summary>
        /// Legacy card-number values are written "nCardnumber" with a lower-case "number", so they
        /// differ from "cardNumber" in both prefix and casing.
        /// </summary>
        public static readonly string ShoppingListPluginGetShoppingListCardNumberParameter = "nCardnumber";
        public static readonly string ShoppingListPluginCreateNewShoppingListCardNumberParameter = "nCardnumber";
        public static readonly string ShoppingListPluginCreateNewShoppingListListNameParameter = "nListName";
        public static readonly string ShoppingListPluginSaveShoppingListListId = "nListId";
        public static readonly string ShoppingListPluginSaveShoppingListListNameParameter = "nListName";
        public static readonly string ShoppingListPluginGetShoppingListItemsListIdParameter = "nListId";
        public static readonly string ShoppingListPluginDeleteShoppingListListIdParameter = "nListId";
        /// <summary>
        /// Status, language and barcode carry no n prefix even in the legacy set.
        /// </summary>
        public static readonly string ShoppingListPluginGetShoppingListStatusParameter = "status";
        public static readonly string ShoppingListPluginGetItemsByDescriptionDescriptionParameter = "nDescriptionContains";
        public static readonly string ShoppingListPluginGetItemsByDescriptionLanguageParameter = "languageCode";
        public static readonly string ShoppingListPluginGetItemByBarcodeBarcodeParameter = "barcode";
        /// <summary>
        /// From here the legacy values drop the n prefix and equal the newer group's listId,
        /// cardNumber and status names.
        /// </summary>
        public static readonly string ShoppingListPluginSetDefaultShoppingListListIdParameter = "listId";
        public static readonly string ShoppingListPluginSetDefaultShoppingListCardNumberParameter = "cardNumber";
        public static readonly string ShoppingListPluginGetShoppingListsWithDefaultCardNumberParameter = "cardNumber";
        public static readonly string ShoppingListPluginGetShoppingListsWithDefaultStatusParameter = "status";

        // Send Message To Hostess Plugin
        public static readonly string BusinessServerSendMessageToHostessUri = "SendMessageToHostess";
        /// <summary>
        /// The hostess message parameters are plain camelCase names, and storeNumber repeats a
        /// value defined earlier.
        /// </summary>
        public static readonly string BusinessServerSendMessageToHostessMessageTypeParameter = "messageType";
        public static readonly string BusinessServerSendMessageToHostessTitleParameter = "title";
        public static readonly string BusinessServerSendMessageToHostessMessageParameter = "message";
        public static readonly string BusinessServerSendMessageToHostessPriorityParameter = "priority";
        public static readonly string BusinessServerSendMessageToHostessStoreNumberParameter = "storeNumber";
        /// <summary>
        /// Only the parameter name is fixed here; this class sets no format for the date value
        /// itself.
        /// </summary>
        public static readonly string BusinessServerSendMessageToHostessDateParameter = "date";

        // Age Verification Plugin
        public static readonly string BusinessServerVerifyAgeMethodUri = "VerifyAge";

        //Promo AKA Birthday
        public static readonly string BussinessServerGetCustomerDataInfoUri = "GetCustomerDataInfo";
        public static readonly string BussinessServerRegisterCustomerLoyaltyProgramUri = "RegisterCustomerLoyaltyProgram";
        /// <summary>
        /// The @ prefix changes nothing, because the string contains no escape characters.
        /// </summary>
        public static readonly string BusinessServerGetShoppingTripDataByTicketIdAnyStatusUri = @"GetShoppingTripDataByTicketIdAnyStatus";
    }
}
