/*
 * Wraps the business server's plugin endpoints as typed methods, one per remote operation. Each
 * method joins a fixed base address with an endpoint constant and puts its arguments into a string
 * dictionary. It then passes them, with a failure message and sometimes a body object, to the Get,
 * Post, Delete, GetAsync or PostAsync helper inherited from RestClientBase, and returns the
 * response's Data. The three base addresses are fixed in the constructor. The one settable member,
 * IsSelfscanEnginePluginUsedForShoppingList, is read on every shopping-list call to choose the
 * plugin and the parameter-name constants. Only the dynamic-advertisement methods catch failures;
 * the others have no catch of their own.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Selfscan.Baskets;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.Coupons;
using Velrenia.Selfscan.DTO;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer
{
    using System.Threading.Tasks;
    using AgeVerification = Velrenia.AgeVerification.Dto.AgeVerificationResultDto;
    using AgeVerificationDTO = Velrenia.AgeVerification.Dto.AgeVerificationDataDto;
    using ShoppingTripDataDTO = Velrenia.Selfscan.Processing.ShoppingTripDataDTO;
    using ReceiptResultDto = Velrenia.MyScan.Core.Selfscan.Baskets.Finish.ReceiptResultDto;
    using VELRENIA.General.ShoppingLists;
    using VELRENIA.General.VELRENIAXml;
    using global::Rest.Interface;
    using global::Selfscan.Extensions.Providers.Mappings;
    using CustomerDataDto = MyScan.Core.Selfscan.Customer.CustomerDataDto;
    using HistoricalBasket = Velrenia.MyScan.Core.HistoricalBaskets.HistoricalBasket;
    using HistoricalBasketItem = Velrenia.MyScan.Core.HistoricalBaskets.HistoricalBasketItem;
    using HistoricalBasketInfoDTO = Velrenia.MyScan.Core.Selfscan.HistoricalBaskets.HistoricalBasketInfoDto;
    using MyScan.Core.Settings;
    using S = Velrenia.MyScan.Core.Selfscan.BusinessServer.SelfscanConstants.Requests;
    using SC = Velrenia.MyScan.Core.Selfscan.BusinessServer.SelfscanConstants.Requests;
    using ShoppingItem = Velrenia.MyScan.Core.Selfscan.ShoppingLists.ShoppingItem;

    /// <summary>
    /// Implements IBusinessServerRestClient on top of RestClientBase. The constructor passes the
    /// REST service, log writer, settings and optional cookie container up to the base, and the
    /// methods here use the base's request helpers and its _logWriter.
    /// </summary>
    public class BusinessServerRestClient : RestClientBase, IBusinessServerRestClient
    {
        #region [Fields]

        /// <summary>
        /// Base address of the device plugin. Of the methods shown, only SendDeviceTakenFailedLog
        /// reads it.
        /// </summary>
        private readonly Uri _deviceUri;
        /// <summary>
        /// Base address of the selfscan engine plugin. It serves every trip, receipt, coupon,
        /// advertisement, customer and age call, and the shopping-list calls too when
        /// IsSelfscanEnginePluginUsedForShoppingList is true.
        /// </summary>
        private readonly Uri _selfscanEngineUri;
        /// <summary>
        /// Base address of the separate shopping-list plugin. It is read only by the shopping-list
        /// methods, and only when IsSelfscanEnginePluginUsedForShoppingList is false.
        /// </summary>
        private readonly Uri _shoppingListUri;

        #endregion [Fields]

        #region [Properties]

        /// <summary>
        /// Gets if it should use selfscan engine plugin call for shopping list.
        /// </summary>
        public bool IsSelfscanEnginePluginUsedForShoppingList { get; set; }

        #endregion [Properties]

        #region [Constructor]

        /// <summary>
        /// The base constructor runs first with the service, logger, settings and cookie container,
        /// and the argument checks below run after it. cookieContainer defaults to null and is
        /// handed to the base as given.
        /// </summary>
        public BusinessServerRestClient(string selfscanEnginePluginUri,
                                        string devicePluginUri,
                                        string shoppingListPluginUri,
                                        ILogWriter logWriter,
                                        IRestClientService restClientService,
                                        BaseSettings settings,
                                        CookieContainer cookieContainer = null)
            : base(restClientService, logWriter, settings, cookieContainer)
        {
            // The device and shopping-list addresses are rejected here only when null. An empty
            // string gets past this check and fails instead in the Uri constructor below, with
            // UriFormatException rather than ArgumentNullException.
            if (devicePluginUri == null)
                throw new ArgumentNullException("devicePluginUri");

            if (shoppingListPluginUri == null)
                throw new ArgumentNullException("shoppingListPluginUri");

            // The engine address is rejected when null and also when empty, and both cases report
            // ArgumentNullException with the parameter name.
            if (String.IsNullOrEmpty(selfscanEnginePluginUri))
                throw new ArgumentNullException("selfscanEnginePluginUri");

            // The single-argument Uri constructor accepts only absolute addresses, so a relative
            // or malformed string throws UriFormatException here. A bad address therefore stops
            // the client from being built at all, rather than failing on the first request.
            _deviceUri = new Uri(devicePluginUri);
            _selfscanEngineUri = new Uri(selfscanEnginePluginUri);
            _shoppingListUri = new Uri(shoppingListPluginUri);
        }

        #endregion [Constructor]

        #region [Methods]

        /// <summary>
        /// Calls GetShoppingTripDataByTicketIdAnyStatus endpoint on business server selfscan engine plugin.
        /// </summary>
        /// <param name="ticketId">
        /// The basket id.
        /// </param>
        /// <returns>
        /// The <see cref="ShoppingTripDataDTO"/>.
        /// </returns>
        public ShoppingTripDataDTO GetShoppingTripDataByTicketIdAnyStatus(string ticketId)
        {
            // The ticket id travels as a named request parameter, not in a body. A null ticketId
            // is still stored, because Dictionary accepts null values.
            Dictionary<string, string> requestParameters = new Dictionary<string, string> { { S.BusinessServerTicketIdParameter, ticketId } };
            // Every endpoint address is built the same way: AbsoluteUri plus "/" plus a constant.
            // When the configured value is only scheme and host, AbsoluteUri ends with a slash, so
            // the joined address has two slashes before the endpoint name. A configured value with
            // a path and no trailing slash gives exactly one.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetShoppingTripDataByTicketIdAnyStatusUri;

            // The request is a POST that carries only parameters. The message string describes
            // this call's failure and goes to the helper together with the request.
            var response = Post<ShoppingTripDataDTO>(uri, "Could not get the shopping trip data!", requestParameters);
            // Only the deserialized Data goes back to the caller; the rest of the response stays
            // inside this method.
            return response.Data;
        }

        /// <summary>
        /// Calls EndTrip endpoint on business server selfscan engine plugin.
        /// </summary>
        /// <param name="shoppingTripEndPropertiesDto">
        /// The shopping trip end properties.
        /// </param>
        /// <param name="ticketId">
        /// The basket id.
        /// </param>
        /// <param name="ticketVersion">
        /// The basket version.
        /// </param>
        /// <returns>
        /// The <see cref="EndOfTicketResultDTO"/>.
        /// </returns>
        public EndOfTicketResultDTO EndTrip(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, string ticketId, string ticketVersion)
        {
            // The ticket id and ticket version are both named parameters, and the end-of-trip
            // properties go separately as the request body in the Post call below.
            var requestParameters = new Dictionary<string, string>
                {
                    { S.BusinessServerTicketIdParameter, ticketId },
                    { S.BusinessServerEndTicketTicketVersionParameter, ticketVersion }
                };

            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerTripEndMethodUri;
            // The fourth argument is the body object; the parameters dictionary comes third.
            var response = this.Post<EndOfTicketResultDTO>(uri, "Could not finish the basket!", requestParameters, shoppingTripEndPropertiesDto);

            return response.Data;
        }

        /// <summary>
        /// Unlike EndTrip, this sends the whole ticket instead of an id and version. The ticket and
        /// the end properties are wrapped in one TripEndWithTransferDTO body, and no parameters go
        /// with it.
        /// </summary>
        public EndOfTicketResultDTO EndTripWithTransfer(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, TicketDTO ticket)
        {
            var tripEndWithTransferDto = new TripEndWithTransferDTO
            {
                Ticket = ticket,
                TripEndProperties = shoppingTripEndPropertiesDto
            };

            // The transfer variant has its own endpoint constant, but it uses the same base
            // address and the same joining rule as EndTrip.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerTripEndWithTransferMethodUri;
            // Null stands in the parameters position, so the DTO built above is the request's only
            // content.
            var response = this.Post<EndOfTicketResultDTO>(uri, "Could not finish the basket!", null, tripEndWithTransferDto);

            return response.Data;
        }

        /// <summary>
        /// Has the same shape as EndTripWithTransfer but wraps the ticket and properties in a
        /// TripEndWithSynchronizeDTO and posts to the synchronize endpoint. All three end-trip
        /// methods share the same failure message, so that message alone does not tell which one
        /// failed.
        /// </summary>
        public EndOfTicketResultDTO EndTripWithSynchronize(ShoppingTripEndPropertiesDTO shoppingTripEndPropertiesDto, TicketDTO ticket)
        {
            var tripEndWithSynchronizeDto = new TripEndWithSynchronizeDTO
            {
                Ticket = ticket,
                TripEndProperties = shoppingTripEndPropertiesDto
            };

            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerTripEndWithSynchronizeMethodUri;
            var response = this.Post<EndOfTicketResultDTO>(uri, "Could not finish the basket!", null, tripEndWithSynchronizeDto);

            return response.Data;
        }

        /// <summary>
        /// Calls GetDigitalReceipt endpoint on business server selfscan engine plugin.
        /// </summary>
        /// <param name="customerId">
        /// The customer's card number.
        /// </param>
        /// <param name="receiptId">
        /// The receipt id.
        /// </param>
        /// <returns>
        /// The <see cref="ReceiptResultDto"/>.
        /// </returns>
        public ReceiptResultDto GetDigitalReceipt(string customerId, string receiptId)
        {
            // The customer id and the receipt id are sent as two named parameters, and no body is
            // attached.
            var requestParameters = new Dictionary<string, string>
                {
                    { S.BusinessServerCustomerIdParameter, customerId }, 
                    { S.BusinessServerReceiptIdParameter, receiptId }
                };

            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetDigitalReceiptMethodUri;
            // Although it only fetches a receipt, the call is made through Post, and the result is
            // read from Data as a ReceiptResultDto.
            var response = this.Post<ReceiptResultDto>(uri, "Could not get the digital receipt!", requestParameters);

            return response.Data;
        }

        /// <summary>
        /// Calls GetCoupons endpoint on business server selfscan engine plugin.
        /// </summary>
        /// <param name="customerId">
        /// The customer's card number.
        /// </param>
        /// <param name="language">
        /// The language for the request.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{CouponDTO}"/>.
        /// </returns>
        public IEnumerable<CouponDTO> GetCoupons(string customerId, string language)
        {
            // Coupons are fetched from the engine plugin through a GET request.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetCouponsMethodUri;

            // The language sits next to the customer id as a plain parameter, under its own
            // coupon-specific constant name.
            var parameters = new Dictionary <string, string>
                {
                    { S.BusinessServerCustomerIdParameter, customerId },
                    { S.BusinessServerGetCouponsLanguage, language }
                };

            // The response is deserialized as a CouponDTO array, and that array itself is returned
            // as the IEnumerable.
            var response = Get<CouponDTO[]>(uri, "Could not get the coupons!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Calls SendDeviceTakenFailedLog endpoint on business server device plugin.
        /// </summary>
        /// <param name="message">
        /// The log message.
        /// </param>
        /// <param name="terminalId">
        /// The device's terminal id.
        /// </param>
        /// <param name="storeNumber">
        /// The store number.
        /// </param>
        public void SendDeviceTakenFailedLog(string message, int terminalId, string storeNumber)
        {
            // This is the only method that targets the device plugin address instead of the
            // engine.
            var uri = _deviceUri.AbsoluteUri + "/" + S.BusinessServerDeviceLogUri;

            // The terminal id is turned into text with int.ToString, so a terminal id of 12 is
            // sent as "12". The store number is passed through unchanged.
            var parameters = new Dictionary <string, string>
                {
                    { S.BusinessServerDeviceLogTerminalId, terminalId.ToString() },
                    { S.BusinessServerDeviceLogMessage, message },
                    { S.BusinessServerStoreNumber, storeNumber },
                };

            // The non-generic Get is used and its return value is discarded, so the method hands
            // nothing back to its caller.
            Get(uri, "Could not send the device log!", parameters);
        }

        /// <summary>
        /// Calls the GetParametersByProgramNameAndStoreNumber endpoint on business server selfscan engine plugin.
        /// </summary>
        /// <param name="programName">
        /// The program name.
        /// </param>
        /// <param name="storeNumber">
        /// The store number.
        /// </param>
        /// <returns>
        /// The <see cref="Dictionary{String, String}"/> containing parameters.
        /// </returns>
        public IDictionary<string, string> GetProgramStoreParameters(string programName, string storeNumber)
        {
            // Parameters for a program are looked up per store on the engine plugin.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetParametersByProgramNameAndStoreNumberMethodUri;

            // The program name and the store number are the only two parameters. The store number
            // reuses the BusinessServerStoreNumber constant that the device log call also uses.
            var parameters = new Dictionary<string, string>
                                 {
                                     { S.BusinessServerGetProgramStoreParametersProgramName, programName },
                                     { S.BusinessServerStoreNumber, storeNumber }
                                 };

            // The server's answer is deserialized straight into a string-to-string Dictionary,
            // which is returned through the IDictionary interface.
            var response = Get<Dictionary<string, string>>(uri, "Could not get the initialization parameters!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Calls CancelTrip endpoint on business server selfscan engine plugin.
        /// </summary>
        /// <param name="basketId">
        /// The basket id to be cancelled.
        /// </param>
        /// <returns>
        /// True or false.
        /// </returns>
        public bool CancelTrip(string basketId)
        {
            // The cancel call names the basket id with its own constant,
            // BusinessServerCancelTripTicketIdParameter, not the BusinessServerTicketIdParameter
            // used by the lookup and EndTrip.
            var requestParameters = new Dictionary<string, string>
                                        {
                                            { S.BusinessServerCancelTripTicketIdParameter, basketId }
                                        };

            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerCancelTripUri;
            // A POST with parameters only; the boolean comes back through Data.
            var response = this.Post<bool>(uri, "Could not cancel the basket!", requestParameters);

            return response.Data;
        }

        /// <summary>
        /// Gets the list of historical baskets
        /// </summary>
        /// <param name="cardNumber">
        /// The loyalty card number of the customer.
        /// </param>
        /// <param name="maxNumberOfBaskets">
        /// The maximum number of baskets to be returned.
        /// </param>
        /// <param name="maxNumberOfDaysSincePurchase">
        /// The maximum number of days since the last purchase for the 
        /// returned baskets.
        /// </param>
        /// <returns>
        /// The list of baskets.
        /// </returns>
        public IEnumerable<HistoricalBasketInfoDTO> GetHistoricalBaskets(string cardNumber, int maxNumberOfBaskets,
                                                          int maxNumberOfDaysSincePurchase)
        {
            // Historical baskets come from the engine plugin.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" +
                      S.BusinessServerGetHistoricalBasketsUri;

            // Both limits are ints sent as decimal text, so limits of 10 baskets and 30 days go
            // out as "10" and "30". No range check happens here, so zero or negative values are
            // passed on as given.
            var parameters = new Dictionary<string, string>
                                 {
                                     {S.BusinessServerGetHistoricalBasketsCardNumberParameter, cardNumber},
                                     {S.BusinessServerGetHistoricalBasketsMaxNumberOfBasketsParameter, maxNumberOfBaskets.ToString()},
                                     {S.BusinessServerGetHistoricalBasketsMaxNumberOfDaysSincePurchaseParameter, maxNumberOfDaysSincePurchase.ToString()}
                                 };

            // The baskets are read as a HistoricalBasketInfoDTO array and returned as that array.
            var response = Get<HistoricalBasketInfoDTO[]>(uri, "Could not get the historical baskets!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Gets the items of a basket
        /// </summary>
        /// <param name="historicalBasket">
        /// The basket for which the items are to be obtained.
        /// </param>
        /// <returns>
        /// The list of basket items.
        /// </returns>
        public IEnumerable<HistoricalBasketItem> GetHistoricalItems(HistoricalBasket historicalBasket)
        {
            // The items of a past basket are identified by four of its fields together, not by a
            // single id.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" +
                        S.BusinessServerGetHistoricalItemsUri;

            // Each field is read from historicalBasket here, so a null basket throws
            // NullReferenceException before any request is made. The create date uses a custom
            // pattern: four-digit year, two-digit month, day, hour on the 24-hour clock, minute
            // and second, with no fraction or time zone. In a .NET custom format the colons are
            // the culture's time-separator placeholder.
            var parameters = new Dictionary<string, string>
                                 {
                                     {
                                         S.BusinessServerGetHistoricalItemsTransactionNumberParameter,
                                         historicalBasket.TransactionNumber.ToString()
                                     },
                                     {
                                         S.BusinessServerGetHistoricalItemsCreateDateParameter,
                                         historicalBasket.CreateDate.ToString(@"yyyy-MM-dd HH:mm:ss")
                                     },
                                     {
                                         S.BusinessServerGetHistoricalItemsStoreNumberParameter,
                                         historicalBasket.StoreNumber.ToString()
                                     },
                                     {
                                         S.BusinessServerGetHistoricalItemsScannerwallNumberParameter,
                                         historicalBasket.ScannerWallNumber.ToString()
                                     }
                                 };

            // The items are deserialized as a HistoricalBasketItem array.
            var response = Get<HistoricalBasketItem[]>(uri, "Could not get the historical basket's items!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Gets the system advertisements.
        /// </summary>
        /// <param name="language">
        /// The language.
        /// </param>
        /// <param name="storeId">
        /// The store id.
        /// </param>
        /// <returns>
        /// The <see cref="AdvertisementMapping"/>.
        /// </returns>
        public AdvertisementMapping GetSystemAdvertisements(string language, string storeId = "")
        {
            // The system advertisements are fetched through the engine plugin, without any
            // customer data.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetSystemAdvertisements;

            // When storeId is omitted, the store parameter is still sent, with an empty value.
            var parameters = new Dictionary<string, string>
            {
                { S.BusinessServerGenerateAdvertisementMappingLanguageParameter, language },
                { S.BusinessServerGenerateAdvertisementMappingStoreNumberParameter, storeId }
            };

            // The extra fourth argument is the advertisement content-type constant, which tells
            // the helper what kind of answer to request. This method has no catch, so a failure
            // reaches the caller, unlike GetDynamicAdvertisements.
            var response = Get<AdvertisementMapping>(uri, "Could not retrieve the system advertisements!", parameters, S.BusinessServerGenerateAdvertisementMappingApplicationXmlContent);
            return response.Data;
        }

        /// <summary>
        /// The asynchronous counterpart builds the same address and parameters but calls PostAsync
        /// with a null body, where the synchronous method calls Get. It has no catch, so a failure
        /// ends up in the returned task.
        /// </summary>
        public async Task<AdvertisementMapping> GetSystemAdvertisementsAsync(string language, string storeId = "")
        {
            var getSystemAdvertisementsMappingUri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetSystemAdvertisements;

            var getAdvertismentMappingParameters = new Dictionary<string, string>
            {
                { S.BusinessServerGenerateAdvertisementMappingLanguageParameter, language },
                { S.BusinessServerGenerateAdvertisementMappingStoreNumberParameter, storeId }
            };

            // The content-type constant is passed as the named argument acceptRestRequest.
            // ConfigureAwait(false) lets the rest of the method resume without the caller's
            // captured synchronization context.
            var response = await PostAsync<AdvertisementMapping>(getSystemAdvertisementsMappingUri, "Could not retrieve the system advertisements!",
                                                                 getAdvertismentMappingParameters, null, acceptRestRequest: S.BusinessServerGenerateAdvertisementMappingApplicationXmlContent)
                                                                 .ConfigureAwait(false);

            return response.Data;
        }

        /// <summary>
        /// The get dynamic advertisements.
        /// </summary>
        /// <param name="cardNumber">
        /// The card number of the customer.
        /// </param>
        /// <param name="language">
        /// The language.
        /// </param>
        /// <param name="storeId">
        /// The store id.
        /// </param>
        /// <returns>
        /// The <see cref="AdvertisementMapping"/>.
        /// </returns>
        public AdvertisementMapping GetDynamicAdvertisements(string cardNumber, string language, string storeId = "")
        {
            // The result is assigned in both the try and the catch branch, which satisfies
            // definite assignment before the return.
            AdvertisementMapping result;
            // The address and parameter building also sit inside the try, so an exception at any
            // step leads to the empty-mapping path.
            try
            {
                var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetDynamicAdvertisements;

                var parameters = new Dictionary<string, string>
                                     {
                                         { S.BusinessServerGenerateAdvertisementMappingCardNumberParameter, cardNumber },
                                         { S.BusinessServerGenerateAdvertisementMappingLanguageParameter, language },
                                         { S.BusinessServerGenerateAdvertisementMappingStoreNumberParameter, storeId }
                                     };

                // Uses the same content-type argument as GetSystemAdvertisements, plus the
                // customer's card number as a third parameter.
                var response = Get<AdvertisementMapping>(uri, "Could not retrieve the customer advertisements!", parameters, S.BusinessServerGenerateAdvertisementMappingApplicationXmlContent);
                result = response.Data;
            }
            catch (Exception exception)
            {
                // The {0} placeholder formats the exception with its ToString, which includes its
                // type, message and stack trace. The entry is written at Warning level.
                _logWriter.Write(string.Format("Error in getting advertisements, this is supposed to be not critical so log and return empty mapping. exception: {0}", exception), LogLevel.Warning);
                // On failure a new AdvertisementMapping is returned instead of null, and the
                // exception is not rethrown.
                result = new AdvertisementMapping();
            }

            return result;
        }

        /// <summary>
        /// The await sits inside the try, so a faulted PostAsync task is caught here as well. The
        /// caller then gets a successfully completed task holding an empty mapping.
        /// </summary>
        public async Task<AdvertisementMapping> GetDynamicAdvertisementsAsync(string cardNumber, string language, string storeId = "")
        {
            AdvertisementMapping result;
            try
            {
                var getDynamicAdvertisementsMappingUri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerGetDynamicAdvertisements;

                var getAdvertismentMappingParameters = new Dictionary<string, string>
                                     {
                                         { S.BusinessServerGenerateAdvertisementMappingCardNumberParameter, cardNumber },
                                         { S.BusinessServerGenerateAdvertisementMappingLanguageParameter, language },
                                         { S.BusinessServerGenerateAdvertisementMappingStoreNumberParameter, storeId }
                                     };

                // Like the system-advertisement async variant, this uses PostAsync with a null
                // body and the content-type constant.
                var response = await PostAsync<AdvertisementMapping>(getDynamicAdvertisementsMappingUri, "Could not retrieve the customer advertisements!",
                                                                     getAdvertismentMappingParameters, null, acceptRestRequest: S.BusinessServerGenerateAdvertisementMappingApplicationXmlContent)
                                                                     .ConfigureAwait(false);
                result = response.Data;
            }
            catch (Exception exception)
            {
                // Writes the same warning text as the synchronous method, so the log does not show
                // which of the two failed.
                _logWriter.Write(string.Format("Error in getting advertisements, this is supposed to be not critical so log and return empty mapping. exception: {0}", exception), LogLevel.Warning);
                result = new AdvertisementMapping();
            }

            return result;
        }

        /// <summary>
        /// Gets the shopping lists.
        /// </summary>
        public IEnumerable<Lists> GetShoppingLists(string customerId, string status)
        {
            // Every shopping-list method follows this pattern: it reads the flag on each call and
            // picks both the base address and the parameter-name constants from one branch. S and
            // SC are aliases of the same constants class, so the branches differ only in which
            // constant names they read.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                // The engine plugin's endpoint for lists with a status filter.
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginGetShoppingListsWithStatusUri;
                parameters.Add(S.SsePluginGetShoppingListCardNumberParameter, customerId);
                parameters.Add(S.SsePluginGetShoppingListStatusParameter, status);
            }
            else
            {
                // This branch formats the Uri object itself, which uses its ToString text. The
                // other branches use AbsoluteUri, which is the escaped form, so the two can differ
                // when the configured address contains characters that need escaping.
                uri = String.Format("{0}/{1}", _shoppingListUri, SC.ShoppingListPluginGetShoppingListUri);
                parameters.Add(SC.ShoppingListPluginGetShoppingListCardNumberParameter, customerId);
                parameters.Add(SC.ShoppingListPluginGetShoppingListStatusParameter, status);
            }

            // Both branches send a GET and read the answer as a Lists array.
            var response = Get<Lists[]>(uri, "Could not get the shopping lists!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Gets the shopping list items.
        /// </summary>
        public IEnumerable<ShoppingItem> GetShoppingListItems(int listId)
        {
            // The list id is the only input, converted to decimal text in both branches.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginGetShoppingListItemsUri;
                parameters.Add(S.SsePluginGetShoppingListItemsListIdParameter, listId.ToString());
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginGetShoppingListItemsUri;
                parameters.Add(SC.ShoppingListPluginGetShoppingListItemsListIdParameter, listId.ToString());
            }

            // Either plugin's answer is read as a ShoppingItem array.
            var response = Get<ShoppingItem[]>(uri, "Could not get the shopping list's items!", parameters);
            return response.Data;
        }

        /// <summary>
        /// The asynchronous version chooses the plugin the same way and, like the synchronous one,
        /// sends a GET, through GetAsync.
        /// </summary>
        public async Task<IEnumerable<ShoppingItem>> GetShoppingListItemsAsync(int listId)
        {
            var getShoppingListItemsParameters = new Dictionary<string, string>();
            string getShoppingListItemsUri;

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                getShoppingListItemsUri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginGetShoppingListItemsUri;
                getShoppingListItemsParameters.Add(S.SsePluginGetShoppingListItemsListIdParameter, listId.ToString());
            }
            else
            {
                getShoppingListItemsUri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginGetShoppingListItemsUri;
                getShoppingListItemsParameters.Add(SC.ShoppingListPluginGetShoppingListItemsListIdParameter, listId.ToString());
            }

            // The helper returns an IRestResponse, and only its Data array is passed back through
            // the task.
            IRestResponse<ShoppingItem[]> response = await GetAsync<ShoppingItem[]>(getShoppingListItemsUri, "Could not get the shopping list's items!", getShoppingListItemsParameters)
                                                                                .ConfigureAwait(false);

            return response.Data;
        }

        /// <summary>
        /// Creates the new shopping list.
        /// </summary>
        public int CreateNewShoppingList(string cardNumber, string listName)
        {
            // The card number and the new list name go as parameters in either branch.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginCreateNewShoppingListUri;
                parameters.Add(S.SsePluginCreateNewShoppingListCardNumberParameter, cardNumber);
                parameters.Add(S.SsePluginCreateNewShoppingListListNameParameter, listName);
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginCreateNewShoppingListUri;
                parameters.Add(SC.ShoppingListPluginCreateNewShoppingListCardNumberParameter, cardNumber);
                parameters.Add(SC.ShoppingListPluginCreateNewShoppingListListNameParameter, listName);
            }

            // This is a POST, and the integer the server returns is handed back unchanged.
            var response = Post<int>(uri, "Could not create the shopping list!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Deletes the shopping list by list id.
        /// </summary>
        public void DeleteShoppingList(int listId)
        {
            // Deletion needs only the list id, converted to text.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginDeleteShoppingListByListIdUri;
                parameters.Add(S.SsePluginDeleteShoppingListListIdParameter, listId.ToString());
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginDeleteShoppingListUri;
                // In the shopping-list plugin branch, the id goes under the same parameter-name
                // constant that SaveShoppingList uses for that plugin.
                parameters.Add(SC.ShoppingListPluginSaveShoppingListListId, listId.ToString());
            }

            // Uses the inherited Delete helper and discards its result, so nothing comes back to
            // the caller.
            Delete(uri, "Could not delete the shopping list!", parameters);
        }

        /// <summary>
        /// Saves the shopping list.
        /// </summary>
        public bool SaveShoppingList(int listId, string listName, ShoppingItem[] items)
        {
            // The list id and the list name are sent as parameters, while the items are sent
            // separately as the request body.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginSaveShoppingListUri;
                parameters.Add(S.SsePluginSaveShoppingListListId, listId.ToString());
                parameters.Add(S.SsePluginSaveShoppingListListNameParameter, listName);
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginSaveShoppingListUri;
                parameters.Add(SC.ShoppingListPluginSaveShoppingListListId, listId.ToString());
                parameters.Add(SC.ShoppingListPluginSaveShoppingListListNameParameter, listName);
            }

            // The items array is the body, so the whole item set is sent in one call; the boolean
            // result is taken from Data.
            var response = Post<bool>(uri, "Could not update the shopping list!", parameters, items);
            return response.Data;
        }

        /// <summary>
        /// Gets the shopping list items by description.
        /// </summary>
        public IEnumerable<ShoppingItem> GetShoppingListItemsByDescription(string description, string language)
        {
            // The search text and the language go as two parameters to whichever plugin the flag
            // selects.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginGetShoppingListItemsByDescriptionUri;
                parameters.Add(S.SsePluginGetItemsByDescriptionDescriptionParameter, description);
                parameters.Add(S.SsePluginGetItemsByDescriptionLanguageParameter, language);
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginGetItemsByDescriptionUri;
                parameters.Add(SC.ShoppingListPluginGetItemsByDescriptionDescriptionParameter, description);
                parameters.Add(SC.ShoppingListPluginGetItemsByDescriptionLanguageParameter, language);
            }

            // The matches come back as a ShoppingItem array.
            var response = Get<ShoppingItem[]>(uri, "Could not retrieve items by description!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Gets the shopping list item by barcode.
        /// </summary>
        public ShoppingItem GetShoppingListItemByBarcode(string barcode)
        {
            // A barcode lookup returns a single item rather than an array.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginGetShoppingItemByBarcodeUri;
                parameters.Add(S.SsePluginGetItemByBarcodeBarcodeParameter, barcode);
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginGetItemByBarcodeUri;
                parameters.Add(SC.ShoppingListPluginGetItemByBarcodeBarcodeParameter, barcode);
            }

            // The answer is deserialized as one ShoppingItem and returned as it is.
            var response = Get<ShoppingItem>(uri, "Could not retrieve items by barcode!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Gets the shopping lists with default
        /// </summary>
        public ShoppingListsResultDto GetShoppingListsWithDefault(string customerId, string status)
        {
            // Sends the same two inputs as GetShoppingLists, but the result type is
            // ShoppingListsResultDto instead of an array of lists.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginGetShoppingListsWithDefaultUri;
                parameters.Add(S.SsePluginGetShoppingListsWithDefaultCardNumberParameter, customerId);
                parameters.Add(S.SsePluginGetShoppingListsWithDefaultStatusParameter, status);
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginGetShoppingListsWithDefaultUri;
                parameters.Add(SC.ShoppingListPluginGetShoppingListsWithDefaultCardNumberParameter, customerId);
                parameters.Add(SC.ShoppingListPluginGetShoppingListsWithDefaultStatusParameter, status);
            }

            // The synchronous version sends a GET.
            var response = Get<ShoppingListsResultDto>(uri, "Could not get the shopping lists with default!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Chooses the plugin and parameters as the synchronous version does, but sends the request
        /// through PostAsync with a null body.
        /// </summary>
        public async Task<ShoppingListsResultDto> GetShoppingListsWithDefaultAsync(string customerId, string status)
        {
            var getShoppingListParameters = new Dictionary<string, string>();
            string getShoppingListWithDefaultUri;

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                getShoppingListWithDefaultUri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginGetShoppingListsWithDefaultUri;
                getShoppingListParameters.Add(S.SsePluginGetShoppingListsWithDefaultCardNumberParameter, customerId);
                getShoppingListParameters.Add(S.SsePluginGetShoppingListsWithDefaultStatusParameter, status);
            }
            else
            {
                getShoppingListWithDefaultUri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginGetShoppingListsWithDefaultUri;
                getShoppingListParameters.Add(SC.ShoppingListPluginGetShoppingListsWithDefaultCardNumberParameter, customerId);
                getShoppingListParameters.Add(SC.ShoppingListPluginGetShoppingListsWithDefaultStatusParameter, status);
            }

            // The null fourth argument means no request body; the parameters carry all the input.
            var response = await PostAsync<ShoppingListsResultDto>(getShoppingListWithDefaultUri, "Could not get the shopping lists with default!", getShoppingListParameters, null)
                                                               .ConfigureAwait(false);
            return response.Data;
        }

        /// <summary>
        /// Sets the shopping list as default.
        /// </summary>
        public bool SetDefaultShoppingList(string cardNumber, int listId)
        {
            // The card number and the list id go to whichever plugin the flag selects, with the id
            // converted to text.
            string uri;
            var parameters = new Dictionary<string, string>();

            if (IsSelfscanEnginePluginUsedForShoppingList)
            {
                uri = _selfscanEngineUri.AbsoluteUri + "/" + S.SsePluginSetDefaultShoppingListUri;
                parameters.Add(S.SsePluginSetDefaultShoppingListCardNumberParameter, cardNumber);
                parameters.Add(S.SsePluginSetDefaultShoppingListListIdParameter, listId.ToString());
            }
            else
            {
                uri = _shoppingListUri.AbsoluteUri + "/" + SC.ShoppingListPluginSetDefaultShoppingListUri;
                parameters.Add(SC.ShoppingListPluginSetDefaultShoppingListCardNumberParameter, cardNumber);
                parameters.Add(SC.ShoppingListPluginSetDefaultShoppingListListIdParameter, listId.ToString());
            }

            // Although this changes which list is the default, the request goes through Get, and
            // the server's boolean is returned.
            var response = Get<bool>(uri, "Could not set shopping list as default!", parameters);
            return response.Data;
        }

        /// <summary>
        /// Always uses the engine plugin and sends all six inputs as text parameters in a POST.
        /// </summary>
        public bool SendMessageToHostess(string messageType, string title, string message, string priority,
                                         string storeNumber, DateTime date)
        {
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerSendMessageToHostessUri;

            // The date is turned into text with the TimestampFormat constant, while the other five
            // values are passed through unchanged.
            var parameters = new Dictionary<string, string>
                                {
                                    { S.BusinessServerSendMessageToHostessMessageTypeParameter, messageType },
                                    { S.BusinessServerSendMessageToHostessTitleParameter, title },
                                    { S.BusinessServerSendMessageToHostessMessageParameter, message },
                                    { S.BusinessServerSendMessageToHostessPriorityParameter, priority },
                                    { S.BusinessServerSendMessageToHostessStoreNumberParameter, storeNumber },
                                    { S.BusinessServerSendMessageToHostessDateParameter, date.ToString(S.TimestampFormat) }
                                };

            // The boolean the server returns is handed back as the result.
            var response = Post<bool>(uri, "Could not send the message to the hostess!", parameters);
            return response.Data;
        }

        /// <summary>
        /// The image bytes are Base64-encoded into the request body next to the age to check, and
        /// the parameters dictionary stays empty.
        /// </summary>
        public AgeVerification VerifyAge(int age, byte[] image)
        {
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BusinessServerVerifyAgeMethodUri;
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // Convert.ToBase64String throws ArgumentNullException on a null image before any
            // request is made. Three bytes give four characters, so the encoded text is about a
            // third longer than the image.
            string imageString = Convert.ToBase64String(image);
            AgeVerificationDTO ageVerificationRequest = new AgeVerificationDTO
                {
                    AgeToVerify = age,
                    Image = imageString
                };

            // The age-verification DTO is the body, and the server's result is read as the
            // AgeVerification alias type.
            var response = Post<AgeVerification>(uri, "Could not verify the age!", parameters, ageVerificationRequest);
            return response.Data;
        }

        /// <summary>
        /// Gets the customer data info.
        /// </summary>
        /// <param name="cardNumber">
        /// The card number of the customer.
        /// </param>
        /// <returns>
        /// The <see cref="CustomerDataDto"/>.
        /// </returns>
        public CustomerDataDto GetCustomerDataInfo(string cardNumber)
        {
            // Customer data is read from the engine plugin.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BussinessServerGetCustomerDataInfoUri;

            // The card number reuses the historical-baskets card-number constant as its parameter
            // name.
            var parameters = new Dictionary<string, string>
                                 {
                                     { S.BusinessServerGetHistoricalBasketsCardNumberParameter, cardNumber }
                                 };

            // The answer is deserialized as the CustomerDataDto alias type.
            var response = Get<CustomerDataDto>(uri, "Could not retrieve the customer data!", parameters);
            return response.Data;
        }

        /// <summary>
        /// The register loyalty customer.
        /// </summary>
        /// <param name="cardNumber">
        /// The card number of the customer.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool RegisterLoyaltyCustomer(string cardNumber)
        {
            // Registration is requested with a GET on the engine plugin.
            var uri = _selfscanEngineUri.AbsoluteUri + "/" + S.BussinessServerRegisterCustomerLoyaltyProgramUri;

            // Uses the general BusinessServerCardNumber constant, not the historical-baskets one
            // that GetCustomerDataInfo uses.
            var parameters = new Dictionary<string, string>
                                 {
                                     { S.BusinessServerCardNumber, cardNumber }
                                 };

            // The boolean is read from the response's Data.
            var response = Get<bool>(uri, "Could not register the customer!", parameters);
            return response.Data;
        }

        #endregion [Methods]
    }
}
