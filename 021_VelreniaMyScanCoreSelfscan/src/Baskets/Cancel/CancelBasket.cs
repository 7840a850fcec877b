/*
 * Cancels a basket by passing its identifier to the business server client's CancelTrip call and
 * returning that call's boolean result unchanged.
 */
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using System;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Cancel
{
    internal class CancelBasket : ICancelBasket
    {
        private readonly IBusinessServerRestClient _businessServerRestClient;

        public CancelBasket(IBusinessServerRestClient businessServerRestClient)
        {
            // A null client is rejected at construction, so Cancel never dereferences null.
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));

        }

        public bool Cancel(string basketId)
        {
            return _businessServerRestClient.CancelTrip(basketId);
        }
    }
}
