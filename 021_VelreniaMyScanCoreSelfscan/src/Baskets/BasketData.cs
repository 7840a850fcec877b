/*
 * Holds the ticket of the current basket together with the scan-session flags, and derives the
 * basket id, version, customer id and trip state from that ticket. Initialize sets the ticket and
 * Clear drops it and resets every flag. Each ticket-derived value is read through null-conditional
 * chains, so before Initialize or after Clear these values come back null, or Undefined for the
 * trip state.
 */
using System;
using Velrenia.Selfscan;
using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    internal class BasketData: IBasketData
    {
        internal ITicket Ticket
        {
            get;
            private set;
        }

        /// <summary>
        /// Yields null when the ticket, its data or its metadata is absent.
        /// </summary>
        internal string CustomerId
        {
            get
            {
                return Ticket?.Data?.MetaData?.CustomerId;
            }
        }

        internal string ReceiptId
        {
            get;
            set;
        }

        internal bool RescanRequired
        {
            get;
            set;
        }

        internal bool FullRescan
        {
            get;
            set;
        }

        internal int RemovedItemsCount
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the object to the state it has before Initialize, so it can be reused for the
        /// next basket.
        /// </summary>
        public void Clear()
        {
            Ticket = null;
            RemovedItemsCount = 0;
            ReceiptId = null;
            RescanRequired = false;
            FullRescan = false;
        }

        /// <summary>
        /// Rejects null so that a null Ticket only means the basket was never initialized or has
        /// been cleared.
        /// </summary>
        internal void Initialize(ITicket ticket)
        {
            Ticket = ticket ?? throw new ArgumentNullException("ticket");
        }

        public string BasketId
        {
            get
            {
                return Ticket?.Data?.Id;
            }
        }

        public string BasketVersion
        {
            get
            {
                return Ticket?.Data?.Version;
            }
        }

        internal BasketState ShoppingTripStatus
        {
            get
            {
                // If the ticket, its data or its attributes are missing, TryGetValue is not called
                // and the empty string falls through to the default case, giving Undefined.
                string shoppingTripStatus = string.Empty;
                Ticket?.Data?.Attributes?.TryGetValue("ShoppingTripStatus", out shoppingTripStatus);

                switch (shoppingTripStatus)
                {
                    case "TripStarted":
                        // A started trip with items is reported as reading items; for example, 3
                        // items gives ReadingItems and 0 items gives TripStarted.
                        if(Ticket.Data.Items.Count > 0)
                        {
                            return BasketState.ReadingItems;
                        }
                        return BasketState.TripStarted;
                    // Every status from the end of the trip onward, rescan and payment included,
                    // collapses to Finished.
                    case "TripEnded":
                    case "Rescan":
                    case "RescanEnded":
                    case "PaymentPrepared":
                    case "PaymentSucceeded":
                    case "Finished":
                        return BasketState.Finished;
                    case "Unknown":
                    case "Cancelled":
                    default:
                        return BasketState.Undefined;
                }
            }
        }
    }
}
