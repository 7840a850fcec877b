/*
 * Rescan reasons with fixed int values from 0 to 27. Because the numbers are explicit, reordering
 * members keeps each value, but changing a number changes what a stored or received value maps to.
 * No = 0 is also the value of an uninitialized RescanType.
 */
namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    public enum RescanType : int
    {
        No = 0,
        RescanWithoutSpecificReason = 1,
        POSManual = 2,
        RescanWithoutSpecificReasonError = 3,
        RescanOnVisit = 4,
        SelfScanTotalAmount = 5,
        SelfScanTotalCount = 6,
        SelfScanVoidedCount = 7,
        TerminalRescan = 8,
        TerminalSkipped = 9,
        TerminalAborted = 10,
        StoreSkipped = 11,
        StoreBlocked = 12,
        StoreForced = 13,
        /// <summary>
        /// This is the case that IRescanMaybeHandler.TryHandleRescanMaybe is named for.
        /// </summary>
        Maybe = 14,
        TerminalConfirm = 15,
        SelfScanUnknownArticles = 16,
        SelfScanScanActionWithoutScan = 17,
        SelfScanTimeBetweenLastItemAndEOT = 18,
        SelfScanShoppingTime = 19,
        SelfScanAmountPerHour = 20,
        SelfScanItemsPerHour = 21,
        EveryXTicketFull = 22,
        EveryXTicketPartial = 23,
        RandomRescan = 24,
        Overruled = 25,
        RescanRequestedOnShoppingTrip = 26,
        SelfscanMultipacksItemsCount = 27
    }
}
