/*
 * Contract for the business-server calls the self-scan code makes: ending and cancelling trips,
 * coupons, device logs, store parameters, receipts, historical baskets, advertisements, shopping
 * lists, hostess messages, age checks and loyalty customers. Most calls block; several also have a
 * Task-returning twin with the same parameters. Most calls have a matching failure text in
 * ErrorMessages. A second interface in this file creates the underlying REST client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.Selfscan.Baskets.Data;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.Coupons;
using Velrenia.MyScan.Core.Selfscan.Customer;
using Velrenia.MyScan.Core.Selfscan.HistoricalBaskets;
using Velrenia.MyScan.Core.Selfscan.ShoppingLists;
using VELRENIA.General.VELRENIAXml;
using VELRENIA.General.ShoppingLists;
using Velrenia.AgeVerification.Dto;
using Selfscan.Extensions.Providers.Mappings;
using Velrenia.Selfscan.DTO;
using System.Net;
using Velrenia.Logging;
using Velrenia.Rest;
using Velrenia.MyScan.Core.Settings;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;
using ShoppingTripDataDTO = Velrenia.Selfscan.Processing.ShoppingTripDataDTO;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer
{
    public interface IBusinessServerRestClient
    {
        /// <summary>
        /// There are three ways to end a trip: by basket id and version, or with a full TicketDTO
        /// that is either transferred or synchronized. All three return the EndOfTicketResultDTO
        /// that IFinishBasket.Finish also returns.
        /// </summary>
        EndOfTicketResultDTO EndTrip(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, string basketId, string basketVersion);

        EndOfTicketResultDTO EndTripWithTransfer(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, TicketDTO ticket);

        EndOfTicketResultDTO EndTripWithSynchronize(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, TicketDTO ticket);

        IEnumerable<CouponDTO> GetCoupons(string customerId, string language);

        void SendDeviceTakenFailedLog(string message, int terminalId, string storeNumber);

        IDictionary<string, string> GetProgramStoreParameters(string programName, string storeNumber);

        bool CancelTrip(string basketId);

        ReceiptResultDto GetDigitalReceipt(string customerId, string receiptId);

        IEnumerable<HistoricalBasketInfoDto> GetHistoricalBaskets(string cardNumber, int maxNumberOfBaskets, int maxNumberOfDaysSincePurchase);

        IEnumerable<HistoricalBasketItem> GetHistoricalItems(HistoricalBasket historicalBasket);

        /// <summary>
        /// Advertisement lookups come in blocking and Task-based pairs. System lookups need only a
        /// language, while dynamic lookups also need a card number. The store id defaults to empty
        /// in both, matching IMediaProviderService.
        /// </summary>
        AdvertisementMapping GetSystemAdvertisements(string language, string storeId = "");

        Task<AdvertisementMapping> GetSystemAdvertisementsAsync(string language, string storeId = "");

        AdvertisementMapping GetDynamicAdvertisements(string cardNumber, string language, string storeId = "");

        Task<AdvertisementMapping> GetDynamicAdvertisementsAsync(string cardNumber, string language, string storeId = "");

        IEnumerable<Lists> GetShoppingLists(string customerId, string status);

        ShoppingListsResultDto GetShoppingListsWithDefault(string customerId, string status);

        Task<ShoppingListsResultDto> GetShoppingListsWithDefaultAsync(string customerId, string status);

        IEnumerable<ShoppingItem> GetShoppingListItems(int listId);

        Task<IEnumerable<ShoppingItem>> GetShoppingListItemsAsync(int listId);

        int CreateNewShoppingList(string customerId, string listName);

        void DeleteShoppingList(int listId);

        bool SaveShoppingList(int listId, string listName, ShoppingItem[] items);

        IEnumerable<ShoppingItem> GetShoppingListItemsByDescription(string description, string language);

        ShoppingItem GetShoppingListItemByBarcode(string barcode);

        bool SetDefaultShoppingList(string cardNumber, int listId);

        /// <summary>
        /// The type and priority are strings, matching the values in HostessMessages.Constants;
        /// success comes back as a bool.
        /// </summary>
        bool SendMessageToHostess(string messageType, string title, string message, string priority, string storeNumber, DateTime date);

        /// <summary>
        /// AgeVerificationService calls this after rejecting a null image and maps the returned DTO
        /// through AgeVerificationResultMapper.
        /// </summary>
        AgeVerificationResultDto VerifyAge(int age, byte[] image);

        CustomerDataDto GetCustomerDataInfo(string cardNumber);

        bool RegisterLoyaltyCustomer(string cardNumber);

        /// <summary>
        /// The only settable member, so this flag can change after the client is created.
        /// </summary>
        bool IsSelfscanEnginePluginUsedForShoppingList { get; set; }

        ShoppingTripDataDTO GetShoppingTripDataByTicketIdAnyStatus(string ticketId);
    }

    /// <summary>
    /// Separate factory that builds an IRestClient from settings, a log writer and a cookie
    /// container.
    /// </summary>
    public interface IRestClientService
    {
        IRestClient CreateRestClient(BaseSettings settings, ILogWriter logWriter, CookieContainer cookieContainer);
    }

}
