/*
 * Answers every IBusinessServerRestClient call locally, without issuing any REST request. The
 * three trip-ending methods log a line and return a successful EndOfTicketResultDTO. Coupons and
 * advertisements are deserialized from XML files whose paths come from the injected
 * IStorageFilePathProvider. The remaining calls return new empty objects or collections, zero, or
 * fixed booleans. The methods read no state besides the two injected dependencies, so they can be
 * called in any order.
 */
using Velrenia.AgeVerification.Dto;
using Velrenia.Logging;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.Selfscan.Baskets.Data;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.Coupons;
using Velrenia.MyScan.Core.Selfscan.Customer;
using Velrenia.MyScan.Core.Selfscan.HistoricalBaskets;
using Velrenia.MyScan.Core.Selfscan.ShoppingLists;
using Velrenia.MyScan.Core.Selfscan.XmlSerialize;
using Velrenia.Selfscan.DTO;
using VELRENIA.General.ShoppingLists;
using Selfscan.Extensions.Providers.Mappings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Selfscan.StorageFilePath;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;
using PosTicketResultDTO = global::Selfscan.DTO.PosTicketResultDTO;
using ShoppingTripDataDTO = Velrenia.Selfscan.Processing.ShoppingTripDataDTO;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer
{
    public class NullBusinessServerRestClient : IBusinessServerRestClient
    {
        /// <summary>
        /// Root element name handed to the deserializer together with the coupons file path; it has
        /// to match the root of that file.
        /// </summary>
        private const string CouponsXmlRootAttribute = "Coupons";
        /// <summary>
        /// Bare file name; the storage path provider turns it into the full path, so the file's
        /// location depends on that provider.
        /// </summary>
        private const string CouponsFileName = "coupons.xml";
        private const string AdvertisementMappingFileName = "advertisementmapping.xml";
        private readonly ILogWriter _logWriter;
        private readonly IStorageFilePathProvider _storageFilePathProvider;

        public bool IsSelfscanEnginePluginUsedForShoppingList { get; set; }

        /// <summary>
        /// Both dependencies are required; a null for either throws ArgumentNullException before
        /// the object exists.
        /// </summary>
        public NullBusinessServerRestClient(ILogWriter logWriter,
                                            IStorageFilePathProvider storageFilePathProvider)
        {
            _logWriter = logWriter ?? throw new ArgumentNullException(nameof(logWriter));
            _storageFilePathProvider = storageFilePathProvider ?? throw new ArgumentNullException(nameof(storageFilePathProvider));
        }

        #region Trip Methods

        /// <summary>
        /// Writes the exit log for the tripId
         /// </summary>
        /// <param name="shoppingTripEndPropertiesDto">trip end properties</param>
        /// <param name="ticketId">ticket Id. Can be null if the ticket was not already created</param>
        /// <param name="ticketVersion">ticket version. Can be null if the ticket was not already created</param>
        public EndOfTicketResultDTO EndTrip(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, string ticketId, string ticketVersion)
        {
            // All arguments are ignored, so a null ticketId or ticketVersion behaves the same as a
            // real one.
            _logWriter.WriteInfo("End Trip - Offline Mode");
            return GetEndTripResult();
        }

        /// <summary>
        /// The passed ticket is not transferred anywhere; the result is the same fixed success as
        /// EndTrip.
        /// </summary>
        public EndOfTicketResultDTO EndTripWithTransfer(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, TicketDTO ticket)
        {
            _logWriter.WriteInfo("End Trip With Transfer - Offline Mode");
            return GetEndTripResult();
        }

        /// <summary>
        /// Nothing is synchronized; only the log text differs from the other two end-trip methods.
        /// </summary>
        public EndOfTicketResultDTO EndTripWithSynchronize(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto,
                                                           TicketDTO ticket)
        {
            _logWriter.WriteInfo("End Trip With Synchronize - Offline Mode");
            return GetEndTripResult();
        }
        #endregion

        #region Coupon, Receipt and history

        /// <summary>
        /// An empty ReceiptResultDto rather than null, so callers can read its properties without a
        /// null check.
        /// </summary>
        public ReceiptResultDto GetDigitalReceipt(string customerId, string receiptId)
        {
            return new ReceiptResultDto();
        }

        public IEnumerable<CouponDTO> GetCoupons(string customerId, string language)
        {
            // customerId and language are not used, so every customer and language gets the same
            // file.
            string path = _storageFilePathProvider.GetPath(CouponsFileName);
            // The existence check keeps a missing file from reaching the deserializer and yields
            // an empty list instead.
            if (File.Exists(path))
            {
                return Serializer.Deserialize<List<CouponDTO>>(path, CouponsXmlRootAttribute);
            }

            return new List<CouponDTO>();
        }
        #endregion

        public void SendDeviceTakenFailedLog(string message, int terminalId, string storeNumber)
        {
            // nothing to be done here
        }

        public IDictionary<string, string> GetProgramStoreParameters(string programName, string storeNumber)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Logs and reports success, so a caller treats the cancellation as done whatever the
        /// basketId.
        /// </summary>
        public bool CancelTrip(string basketId)
        {
            _logWriter.WriteInfo("Cancel Trip - Offline Mode");
            return true;
        }

        public IEnumerable<HistoricalBasketInfoDto> GetHistoricalBaskets(string cardNumber,
                                                                         int maxNumberOfBaskets,
                                                                         int maxNumberOfDaysSincePurchase)
        {
            return new List<HistoricalBasketInfoDto>();
        }

        public IEnumerable<HistoricalBasketItem> GetHistoricalItems(HistoricalBasket historicalBasket)
        {
            return new List<HistoricalBasketItem>();
        }

        #region ShoppingLists

        public IEnumerable<VELRENIA.General.VELRENIAXml.Lists> GetShoppingLists(string customerId, string status)
        {
            return new List<VELRENIA.General.VELRENIAXml.Lists>();
        }

        public IEnumerable<ShoppingItem> GetShoppingListItems(int listId)
        {
            return new List<ShoppingItem>();
        }

        public int CreateNewShoppingList(string cardNumber, string listName)
        {
            // Zero is returned as the id of the "created" list; no list is stored.
            return 0;
        }

        public void DeleteShoppingList(int listId)
        {
        }

        public bool SaveShoppingList(int listId, string listName, ShoppingItem[] items)
        {
            // Always false, so callers see the save as not performed.
            return false;
        }

        public IEnumerable<ShoppingItem> GetShoppingListItemsByDescription(string description, string language)
        {
            return new List<ShoppingItem>();
        }

        public ShoppingItem GetShoppingListItemByBarcode(string barcode)
        {
            // A new empty item rather than null, for any barcode.
            return new ShoppingItem();
        }

        public ShoppingListsResultDto GetShoppingListsWithDefault(string customerId, string status)
        {
            return new ShoppingListsResultDto();
        }

        public Task<ShoppingListsResultDto> GetShoppingListsWithDefaultAsync(string customerId, string status)
        {
            // Task.FromResult hands back an already completed task, so awaiting it does not wait
            // on anything.
            return Task.FromResult(new ShoppingListsResultDto());
        }

        public bool SetDefaultShoppingList(string cardNumber, int listId)
        {
            return false;
        }

        #endregion

        #region Age verification

        public AgeVerificationResultDto VerifyAge(int age, byte[] image)
        {
            return new AgeVerificationResultDto();
        }
        #endregion

        /// <summary>
        /// Builds a new result on every call, so a caller that changes one result does not affect
        /// later ones. TicketResult is the ToString text of the Success member, and
        /// PosTicketResult.Result is true.
        /// </summary>
        private static EndOfTicketResultDTO GetEndTripResult()
        {
            return new EndOfTicketResultDTO
            {
                TicketResult = Velrenia.Selfscan.TicketResult.Success.ToString(),
                PosTicketResult = new PosTicketResultDTO
                {
                    Result = true
                },
            };
        }

        #region Advertisement

        /// <summary>
        /// language and storeId are ignored; only the system promotions from the shared mapping
        /// file are kept.
        /// </summary>
        public AdvertisementMapping GetSystemAdvertisements(string language, string storeId = "")
        {
            return GetAdvertisements(true);
        }

        /// <summary>
        /// cardNumber, language and storeId are ignored; only the dynamic promotions are kept.
        /// </summary>
        public AdvertisementMapping GetDynamicAdvertisements(string cardNumber, string language, string storeId = "")
        {
            return GetAdvertisements(false);
        }

        public Task<AdvertisementMapping> GetSystemAdvertisementsAsync(string language, string storeId = "")
        {
            return Task.FromResult(GetAdvertisements(true));
        }

        public Task<AdvertisementMapping> GetDynamicAdvertisementsAsync(string cardNumber, string language, string storeId = "")
        {
            return Task.FromResult(GetAdvertisements(false));
        }

        /// <summary>
        /// One mapping file holds both kinds of promotions, and the caller's flag decides which
        /// half is cleared. Example: with true, DynamicPromotions is set to null and
        /// SystemPromotions stays as loaded. The file is read again on every call, so changes to it
        /// show up on the next request. A missing file gives a new, empty AdvertisementMapping.
        /// </summary>
        private AdvertisementMapping GetAdvertisements(bool isSystemAdvertisement)
        {
            string advertismentsPath = _storageFilePathProvider.GetPath(AdvertisementMappingFileName);

            if (File.Exists(advertismentsPath))
            {
                AdvertisementMapping advertisementMapping = Serializer.Deserialize<AdvertisementMapping>(advertismentsPath, "");

                if (isSystemAdvertisement)
                {
                    advertisementMapping.DynamicPromotions = null;
                }
                else
                {
                    advertisementMapping.SystemPromotions = null;
                }

                return advertisementMapping;
            }

            return new AdvertisementMapping();
        }

        public bool SendMessageToHostess(string messageType, string title, string message, string priority, string storeNumber, DateTime date)
        {
            // Always false, so callers see the message as not delivered.
            return false;
        }

        public CustomerDataDto GetCustomerDataInfo(string cardNumber)
        {
            return new CustomerDataDto();
        }

        public bool RegisterLoyaltyCustomer(string cardNumber)
        {
            // Always true, so registration looks successful for any card number.
            return true;
        }
        #endregion

        public ShoppingTripDataDTO GetShoppingTripDataByTicketIdAnyStatus(string ticketId)
        {
            // An empty DTO rather than null, for any ticketId.
            return new ShoppingTripDataDTO();
        }

        public Task<IEnumerable<ShoppingItem>> GetShoppingListItemsAsync(int listId)
        {
            return Task.FromResult<IEnumerable<ShoppingItem>>(new List<ShoppingItem>());
        }
    }
}
