/*
 * Translates the self-scan engine's TicketResult values into AddItemErrorCode values through one
 * static lookup table, which is built once when the class is first used; Map reads only that
 * table, and any result the table lacks comes back as AddItemErrorCode.Other.
 */
using System.Collections.Generic;

using Velrenia.MyScan.Core.Baskets;
using Velrenia.Selfscan;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    internal static class AddItemErrorCodeMapper
    {
        /// <summary>
        /// A collection initializer fills the table through Dictionary.Add, so a repeated
        /// TicketResult key would throw during type initialization and every Map call would then
        /// fail with TypeInitializationException. Several keys share a target: RecallInvalidCode
        /// and ItemNotFound both give ItemNotFound, ItemMultiple gives Other (the same code as the
        /// fallback), and Success gives None rather than an error.
        /// </summary>
        private static Dictionary<TicketResult, AddItemErrorCode> _resultsDictionary = new Dictionary<TicketResult, AddItemErrorCode>
        {
            
            { TicketResult.RecallNoRetail, AddItemErrorCode.BarcodeNotFound  }, // 1 
            { TicketResult.RecallOutOfRetail, AddItemErrorCode.RecalledItemOutOfRetail  }, // 2
            { TicketResult.AddedByUserHandle, AddItemErrorCode.ItemExcluded  }, // 3
            { TicketResult.GlutenFree, AddItemErrorCode.GlutenFree },
            { TicketResult.VegetarianFriendly, AddItemErrorCode.VegetarianFriendly  }, // 5
            { TicketResult.ExcludedByProductMark, AddItemErrorCode.ItemExcludedByProductMark }, // 6
            { TicketResult.ExclusionByHandle, AddItemErrorCode.ItemExcludedByHandle  }, // 7
            { TicketResult.RejectedItem, AddItemErrorCode.ItemRejected  }, // 8
            { TicketResult.UnmatchedItem, AddItemErrorCode.ItemUnmatched  }, // 9
            { TicketResult.RecallInvalidCode, AddItemErrorCode.ItemNotFound}, // 11
            { TicketResult.WeightItemNegative, AddItemErrorCode.UnderMinimumWeight  }, // 12
            { TicketResult.Success, AddItemErrorCode.None  }, // 13 
            { TicketResult.ItemOnSale, AddItemErrorCode.ItemOnSale  }, // 16
            { TicketResult.ItemMultiple, AddItemErrorCode.Other  }, // 15
            { TicketResult.SecondHandset, AddItemErrorCode.SecondHandset  }, // 17
            { TicketResult.TicketNotFound, AddItemErrorCode.BasketNotFound },
            { TicketResult.ItemNotFound, AddItemErrorCode.ItemNotFound },
            { TicketResult.ItemOverdue, AddItemErrorCode.ItemOverdue },
            { TicketResult.InvalidPackaging, AddItemErrorCode.InvalidPackaging },
            { TicketResult.InvalidQuantity, AddItemErrorCode.InvalidQuantity },
            { TicketResult.InsufficientItemCapacity, AddItemErrorCode.InsufficientItemCapacity },
            { TicketResult.MultiplicationNotAllowed, AddItemErrorCode.MultiplicationNotAllowed },
            { TicketResult.NoItemBarcode, AddItemErrorCode.NoItemBarcode },
            { TicketResult.ServiceUnavailable, AddItemErrorCode.ServiceUnavailable },
            { TicketResult.ScanningNotAllowed, AddItemErrorCode.ScanningNotAllowed },
            { TicketResult.UniqueItemAlreadyScanned, AddItemErrorCode.UniqueItemAlreadyAdded },
            { TicketResult.UniqueGroupAlreadyScanned, AddItemErrorCode.UniqueGroupAlreadyAdded },
            { TicketResult.Cancelled, AddItemErrorCode.BasketCancelled },
        };

        internal static AddItemErrorCode Map(TicketResult ticketResult)
        {
            AddItemErrorCode result;
            // TryGetValue avoids a KeyNotFoundException, so a TicketResult with no entry, for
            // example one not listed above, yields Other instead of throwing.
            return _resultsDictionary.TryGetValue(ticketResult, out result) ? result : AddItemErrorCode.Other;
        }
    }
}
