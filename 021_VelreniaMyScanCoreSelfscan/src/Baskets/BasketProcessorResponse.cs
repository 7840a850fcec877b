/*
 * Carries a ticket result back from the basket processor, plus the offered packagings and
 * additional item info when an item was added.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.Selfscan;
using Velrenia.Selfscan.View;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    internal class BasketProcessorResponse
    {
        /// <summary>
        /// Used for removals, quantity changes and coupons; it leaves AvailablePackagings and
        /// AdditionalItemInfo null.
        /// </summary>
        public BasketProcessorResponse(TicketResult ticketResult)
        {
            TicketResult = ticketResult;
        }

        /// <summary>
        /// Chains to the single-argument constructor to set TicketResult, then stores the
        /// packagings and info.
        /// </summary>
        public BasketProcessorResponse(TicketResult ticketResult, IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> availablePackagings, AdditionalItemInfo itemInfo = null) : this(ticketResult)
        {
            AvailablePackagings = availablePackagings;
            AdditionalItemInfo = itemInfo;
        }

        public IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> AvailablePackagings { get; }
        public AdditionalItemInfo AdditionalItemInfo { get; }
        public TicketResult TicketResult { get; }
    }
}
