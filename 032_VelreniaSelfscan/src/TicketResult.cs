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
        Cancelled,

        /// <summary>
        /// The item was excluded by a handle the user added.
        /// </summary>
        AddedByUserHandle,

        /// <summary>
        /// The coupon's alphanumeric GS barcode is not present.
        /// </summary>
        AlphanumericGsBarcodeNotPresent,

        /// <summary>
        /// The campaign does not apply to the ticket.
        /// </summary>
        CampaignNotApplicable,

        /// <summary>
        /// The coupon is already activated.
        /// </summary>
        CouponAlreadyActivated,

        /// <summary>
        /// The coupon has already been used.
        /// </summary>
        CouponAlreadyUsed,

        /// <summary>
        /// The coupon is blocked.
        /// </summary>
        CouponBlacklisted,

        /// <summary>
        /// The coupon's campaign id is not present.
        /// </summary>
        CrmCampaignIdNotPresentError,

        /// <summary>
        /// The coupon is not valid on this day.
        /// </summary>
        DayNotValidForCoupon,

        /// <summary>
        /// The coupon could not be deactivated.
        /// </summary>
        DeactivationError,

        /// <summary>
        /// The e-wallet refused the coupon.
        /// </summary>
        EwalletApplicationError,

        /// <summary>
        /// The item is excluded by a product mark.
        /// </summary>
        ExcludedByProductMark,

        /// <summary>
        /// The item is excluded by a handle.
        /// </summary>
        ExclusionByHandle,

        /// <summary>
        /// The campaign failed.
        /// </summary>
        GenericCampaignError,

        /// <summary>
        /// The item is refused as not gluten free.
        /// </summary>
        GlutenFree,

        /// <summary>
        /// A parameter of the request is invalid.
        /// </summary>
        InvalidParameter,

        /// <summary>
        /// The coupon's item is already in the basket.
        /// </summary>
        ItemInBasket,

        /// <summary>
        /// The item matches several items.
        /// </summary>
        ItemMultiple,

        /// <summary>
        /// The item is on sale.
        /// </summary>
        ItemOnSale,

        /// <summary>
        /// The ticket was not paid.
        /// </summary>
        NotPaid,

        /// <summary>
        /// The ticket was paid.
        /// </summary>
        Paid,

        /// <summary>
        /// The payment was canceled.
        /// </summary>
        PaymentCanceled,

        /// <summary>
        /// The recalled item's code is invalid.
        /// </summary>
        RecallInvalidCode,

        /// <summary>
        /// The item is recalled and not for sale.
        /// </summary>
        RecallNoRetail,

        /// <summary>
        /// The item is recalled from sale.
        /// </summary>
        RecallOutOfRetail,

        /// <summary>
        /// The item was rejected.
        /// </summary>
        RejectedItem,

        /// <summary>
        /// The coupon's scan entry is already deactivated.
        /// </summary>
        ScanEntryIsAlreadyDeactivated,

        /// <summary>
        /// The customer is shopping with a second handset.
        /// </summary>
        SecondHandset,

        /// <summary>
        /// The coupon's position lies beyond the ticket.
        /// </summary>
        StringsPositionMoreThanTicketSize,

        /// <summary>
        /// The coupon is unknown.
        /// </summary>
        UnknownCoupon,

        /// <summary>
        /// The item matches no item.
        /// </summary>
        UnmatchedItem,

        /// <summary>
        /// The item is refused as not vegetarian friendly.
        /// </summary>
        VegetarianFriendly,

        /// <summary>
        /// The weight item's weight is under the minimum.
        /// </summary>
        WeightItemNegative,

        /// <summary>
        /// The campaign has already been used on the ticket.
        /// </summary>
        WorkingTicketCampaignAlreadyUsedError,

        /// <summary>
        /// The ticket holds as many campaigns as it can.
        /// </summary>
        WorkingTicketCampaignListSaturatedError
    }
}
