/*
 * Turns the result of a ticket into a basket finish error code through a fixed table of three
 * entries.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.Selfscan;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    internal static class BasketFinishErrorCodeMapper
    {
        internal static BasketFinishErrorCode Map(TicketResult ticketResult)
        {
            BasketFinishErrorCode result;

            // Any result not in the table maps to CommunicationError. For example, a result other
            // than NotPaid, Paid or PaymentCanceled is reported as a communication failure.
            return _resultsDictionary.TryGetValue(ticketResult, out result) ? 
                result : 
                BasketFinishErrorCode.CommunicationError;
        }

        /// <summary>
        /// Paid maps to None, which means the finish succeeded.
        /// </summary>
        private static Dictionary<TicketResult, BasketFinishErrorCode> _resultsDictionary = new Dictionary<TicketResult, BasketFinishErrorCode> {
            { TicketResult.NotPaid, BasketFinishErrorCode.NotPaid },
            { TicketResult.Paid, BasketFinishErrorCode.None },
            { TicketResult.PaymentCanceled, BasketFinishErrorCode.PaymentCanceled }
        };
    }
}
