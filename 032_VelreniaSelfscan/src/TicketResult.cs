using Velrenia.Selfscan.Processing;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Identifies the results of a ticket request.
    /// </summary>
    public enum TicketResult
    {
        /// <summary>
        /// The action was successful.
        /// </summary>
        Success,

        /// <summary>
        /// The item could not be found.
        /// </summary>
        ItemNotFound,

        /// <summary>
        /// An item was found but without a barcode.
        /// </summary>
        NoItemBarcode,

        /// <summary>
        /// The item price is invalid.
        /// </summary>
        ItemOverdue,

        /// <summary>
        /// The operation requested is illegal.
        /// </summary>
        ScanningNotAllowed,

        /// <summary>
        /// The quantity scanned requires packaging.
        /// </summary>
        /// <remarks>
        /// Occurs when adding the <see cref="PackagingType.Multipack"/> type.
        /// </remarks>
        PackagingRequired,

        /// <summary>
        /// An item was identified but the user chose an unknown packaging type.
        /// </summary>
        InvalidPackaging,

        /// <summary>
        /// The given quantity is invalid.
        /// </summary>
        InvalidQuantity,

        /// <summary>
        /// The unique item from the item group throws this exception when scanned more than once.
        /// </summary>
        UniqueItemAlreadyScanned,

        /// <summary>
        /// The group to which the item belongs throws this exception when scanned more than once.
        /// </summary>
        UniqueGroupAlreadyScanned,

        /// <summary>
        /// An illegal item removal
        /// </summary>
        RemovalNotAllowed,

        /// <summary>
        /// An illegal item multiplication via entry modification
        /// </summary>
        /// <remarks>
        /// Equivocal as follows... 2 Apples... Scan Apple at ~3.90Z$ -> Modify quantity to 4 = 15.60Z$
        /// In the same manner, 2 Banana with 'EAN 1234' and 1 Banana w/o barcode  should result in a message 
        /// that a multiplication is not possible.
        /// </remarks>
        MultiplicationNotAllowed,

        /// <summary>
        /// A web service operation failed with a non-functional error like communication timeout or refusal.
        /// </summary>
        ServiceUnavailable,

        /// <summary>
        /// The cart was not found on the server.
        /// </summary>
        TicketNotFound,

        /// <summary>
        /// The server requested re-transmission of open entries. Currently not supported.
        /// </summary>
        SynchronizationRequired,

        /// <summary>
        /// The operation to re-transmit open entries failed.
        /// </summary>
        SynchronizationFailed,

        /// <summary>
        /// The ticket cannot hold any more items.
        /// </summary>
        InsufficientItemCapacity,

        /// <summary>
        /// The attempted operation was cancelled.
        /// </summary>
        Cancelled
    }
}
