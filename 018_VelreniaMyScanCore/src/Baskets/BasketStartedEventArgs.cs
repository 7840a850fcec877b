/*
 * Event data for a started basket. Besides the start data and the advertisements, it copies the
 * store name, the customer's first and last name, and a transfer id out of the basket's Attributes
 * dictionary, using fixed keys.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketStartedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Lookup keys into Basket.Attributes; each must match the attribute name exactly, or that
        /// property is not filled.
        /// </summary>
        private const string StoreNameAttributesKey = "StoreName";
        private const string CustomerFirstNameAttributesKey = "Name";
        private const string CustomerLastNameAttributesKey = "SurName";
        private const string TicketTransferIdAttributesKey = "TicketTransferId";

        internal BasketStartedEventArgs(IBasket basket, BasketStartData basketData, IEnumerable<Advertisement> advertisements) : base(basket)
        {
            BasketData = basketData ?? throw new ArgumentNullException(nameof(basketData));
            // A null advertisements argument becomes an empty array, so the property can be
            // enumerated without a null check.
            Advertisements = advertisements ?? new Advertisement[0];

            // These empty defaults survive only when Attributes is null; with the standard
            // TryGetValue, a missing key overwrites the value with null.
            var storeName = string.Empty;
                var customerFirstName = string.Empty;
                var customerLastName = string.Empty;
                var transferId = string.Empty;
            Basket.Attributes?.TryGetValue(StoreNameAttributesKey, out storeName);
            Basket.Attributes?.TryGetValue(CustomerFirstNameAttributesKey, out customerFirstName);
            Basket.Attributes?.TryGetValue(CustomerLastNameAttributesKey, out customerLastName);
            Basket.Attributes?.TryGetValue(TicketTransferIdAttributesKey, out transferId);

            CustomerFirstName = customerFirstName;
            CustomerLastName = customerLastName;
            StoreName = storeName;
            BasketTransferId = transferId;
        }

        /// <summary>
        /// The names and store name can be changed after construction, while BasketTransferId stays
        /// fixed.
        /// </summary>
        public string CustomerFirstName { get; set; }
        public string CustomerLastName { get; set; }
        public string StoreName { get; set; }
        public string BasketTransferId { get; }
        public IEnumerable<Advertisement> Advertisements { get; }
        public BasketStartData BasketData { get; }
    }
}
