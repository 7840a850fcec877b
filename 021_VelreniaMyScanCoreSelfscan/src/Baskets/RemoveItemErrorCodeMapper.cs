using System.Collections.Generic;

using Velrenia.MyScan.Core.Baskets;
using Velrenia.Selfscan;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    internal static class RemoveItemErrorCodeMapper
    {
        private static Dictionary<TicketResult, RemoveItemErrorCode> _resultsDictionary = new Dictionary<TicketResult, RemoveItemErrorCode>
        {
            { TicketResult.TicketNotFound, RemoveItemErrorCode.BasketNotFound },
            { TicketResult.ItemNotFound, RemoveItemErrorCode.ItemNotFound },
            { TicketResult.NoItemBarcode, RemoveItemErrorCode.NoItemBarcode },
            { TicketResult.RemovalNotAllowed, RemoveItemErrorCode.RemovalNotAllowed },
            { TicketResult.ServiceUnavailable, RemoveItemErrorCode.ServiceUnavailable },
            { TicketResult.Cancelled, RemoveItemErrorCode.BasketCancelled },
        };

        internal static RemoveItemErrorCode Map(TicketResult ticketResult)
        {
            RemoveItemErrorCode result;
            return _resultsDictionary.TryGetValue(ticketResult, out result) ? result : RemoveItemErrorCode.Other;
        }
    }
}
