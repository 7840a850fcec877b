/*
 * Base for strategies that end a self-scan shopping trip on the business server and return its
 * end-of-ticket result. Subclasses implement Finish, and the static helpers build and refresh the
 * ShoppingTripEndPropertiesDTO that Finish sends. Callers create the properties first, optionally
 * adjust the rescan flags, and then call Finish. The REST client passed to the constructor is
 * shared with subclasses and also serves digital receipt lookups.
 */
using DataClassifications.Session;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.Selfscan;
using Velrenia.Selfscan.DTO;
using Velrenia.Selfscan.Processing;
using Selfscan.Shopping;
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    internal abstract class FinishBasket : IFinishBasket
    {
        protected IBusinessServerRestClient BusinessServerRestClient { get; private set; }

        public FinishBasket(IBusinessServerRestClient businessServerRestClient)
        {
            // A null client fails here, when the object is built, rather than at the first server
            // call.
            BusinessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));
        }

        /// <summary>
        /// Subclasses decide how the trip end is sent to the server, and whether it is sent at all.
        /// </summary>
        public abstract EndOfTicketResultDTO Finish(string basketId, string basketVersion, TicketData ticketData, ShoppingTripEndPropertiesDTO shoppingTripEndProperties, ITicketProcessor ticketProcessor);

        /// <summary>
        /// Flags missing from basketFinishData default to false, and all of them do when it is
        /// null. Points, scan error and scan miss counts start at zero, payment is unspecified and
        /// PreventRescan is false. Attributes become name/value DTOs, or an empty list, never null.
        /// Example: posNumber 4, type 1, 2 unknown items and no finish data give PosNumber 4,
        /// UnknownItemCount 2, EstimatedAge 0 and every receipt and rescan flag false.
        /// </summary>
        public static ShoppingTripEndPropertiesDTO CreateShoppingTripEndProperties(int posNumber, int endOfTicketType, int unknownItemCount, int estimatedAge = 0, BasketFinishData basketFinishData = null)
        {
            var shoppingTripEndProperties = new ShoppingTripEndPropertiesDTO
            {
                DigitalReceipt = basketFinishData?.DigitalReceipt ?? false,
                PrintReceipt = basketFinishData?.PrintReceipt ?? false,
                AssistanceRequested = basketFinishData?.AssistanceRequested ?? false,
                RescanRequired = basketFinishData?.RescanRequired ?? false,
                FullRescan = basketFinishData?.FullRescan ?? false,
                EndOfTicketType = endOfTicketType,
                PointsBalance = 0,
                PaymentType = PaymentType.NotSpecifiedPayment,
                PaymentData = string.Empty,
                PosNumber = posNumber,
                PreventRescan = false,
                ScanErrorCount = 0,
                ScanMissCount = 0,
                Timestamp = DateTime.Now.ToString(BusinessServer.SelfscanConstants.Requests.TimestampFormat),
                UnknownItemCount = unknownItemCount,
                EstimatedAge = estimatedAge,
                Attributes = basketFinishData?.Attributes?.Select(kvp => new AttributeDTO { Name = kvp.Key, Value = kvp.Value })?.ToList() ?? new List<AttributeDTO>()
            };

            return shoppingTripEndProperties;
        }

        public static void UpdateTripEndProperties(ShoppingTripEndPropertiesDTO shoppingTripEndProperties, bool? rescanRequired = null, bool? preventRescan = null, bool? rescanConfirmed = null)
        {
            // The timestamp is refreshed on every call, even when no flag is supplied.
            shoppingTripEndProperties.Timestamp = DateTime.Now.ToString(BusinessServer.SelfscanConstants.Requests.TimestampFormat);
            // A null argument leaves that flag as it was; only supplied values overwrite it.
            if (rescanRequired != null)
            {
                shoppingTripEndProperties.RescanRequired = rescanRequired.Value;
            }

            if (preventRescan != null)
            {
                shoppingTripEndProperties.PreventRescan = preventRescan.Value;
            }

            if (rescanConfirmed != null)
            {
                shoppingTripEndProperties.RescanConfirmed = rescanConfirmed.Value;
            }
        }

        public ReceiptResultDto RetrieveDigitalReceipt(string customerId, string receiptId)
        {
            return BusinessServerRestClient.GetDigitalReceipt(customerId, receiptId);
        }
    }
}
