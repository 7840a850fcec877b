/*
 * Input for starting a basket. Customer, language and store are required and fixed at
 * construction, while BasketId and Origin can be set later only from inside the assembly.
 */
using System;

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketStartData
    {
        public BasketStartData(string customerId, string language, string storeId)
        {
            CustomerId = customerId ?? throw new ArgumentNullException(nameof(customerId));
            Language = language ?? throw new ArgumentNullException(nameof(language));
            StoreId = storeId ?? throw new ArgumentNullException(nameof(storeId));
        }

        /// <summary>
        /// This overload also stores an existing basket id; a null basketId is accepted and leaves
        /// BasketId null.
        /// </summary>
        internal BasketStartData(string customerId, string language, string storeId, string basketId)
            : this(customerId, language, storeId)
        {
            BasketId = basketId;
        }

        public string BasketId { get; internal set; }
        /// <summary>
        /// Origin is visible only inside the assembly and is not set by either constructor.
        /// </summary>
        internal string Origin { get; set; }
        public string CustomerId { get; }
        public string Language { get; }
        public string StoreId { get; }
    }
}
