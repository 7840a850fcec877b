using System;

namespace VELRENIA.General.VELRENIAXml
{
    /// <summary>
    /// MDCXMLList available types. One list can by type None or can be of more than one type.
    /// </summary>
    [Flags]
    public enum MDCXMLListType
    {
        /// <summary>
        /// The list is of type None (not a specific type).
        /// </summary>
        None = 0,
        /// <summary>
        /// The list is a coupon list.
        /// </summary>
        CouponList = 1,
        /// <summary>
        /// The list is a Advertisement list.
        /// </summary>
        AdvertisementList = 4,
        /// <summary>
        /// The list is a shopping list.
        /// </summary>
        ShoppingList = 2,
        
        /// <summary>
        /// The list is a coupon list. Deprecated: Use CouponList instead
        /// </summary>
        [Obsolete("Use CouponList", true)]
        MyCoupon = CouponList,
    }

    /// <summary>
    /// MDCXMLContent types.
    /// </summary>
    public enum ContentType
    {
        Text = 1,
        MediaFile,
        Barcode,
        ItemId,
        Title,
        Tag,
        DelayAllowed,
        MediaTypePicture,
        MediaTypeAudio,
        MediaTypeVideo,
        MediaTypeHardwareEffect,
        MediaLocation,
        HardwareAction,
        IdentificationTypeBarcode,
        IdentificationTypeItemNumber,
        IdentificationTypeCombination,
        IdentificationTypeHitCombination,
        IdentificationTypeAgeLimitation,
        IdentificationTypeDepartment,
        IdentificationTypePrice,
        IdentificationTypeEvent,
        CouponAvailabilityCheck,
        iBeaconID,
        iBeaconMajor,
        iBeaconMinor,
        iBeaconActivateTrigger,
        iBeaconActivateRange,
        iBeaconActivateInterval,
        iBeaconDetectionTime,
        iBeaconResetTrigger,
        iBeaconResetRange,
        ShowInBrowser,
        AdvertisementType,
        Referrer,
        Department,
    }

    /// <summary>
    /// Where to sort a content result (type) after a filter has been found in a list.
    /// </summary>
    public enum ContentSortingMethod
    {
        /// <summary>
        /// Don't sort the found contents at all.
        /// </summary>
        None = 0,
        /// <summary>
        /// Sort by StartTime.
        /// </summary>
        StartTime = 1,
        /// <summary>
        /// Sort by Title.
        /// </summary>
        Title = 2,
        /// <summary>
        /// Sort by Text (alphabetic).
        /// </summary>
        Text = 3,
        /// <summary>
        /// Sort by Text (number).
        /// </summary>
        TextAsNumber = 4,
    }

    /// <summary>
	/// MDCXML content media types.
	/// </summary>
	public enum ContentMediaType
	{
		/// <summary>
		/// Picture media.
		/// </summary>
		Picture = 1,
		/// <summary>
		/// Audio media.
		/// </summary>
		Audio,
		/// <summary>
		/// Video media.
		/// </summary>
		Video,
		/// <summary>
		/// Hardware effect.
		/// </summary>
		HardwareEffect
	}

	/// <summary>
	/// Type of available identification content inside one list content.
	/// </summary>
    public enum ContentIdentificationType
    {
       /// <summary>
       /// Item Number.
       /// </summary>
       ItemNumber=1,
       /// <summary>
       /// Combination.
       /// </summary>
       Combination = 2,
       /// <summary>
       /// HitHombination.
       /// </summary>
       HitCombination = 3,
        /// <summary>
        /// Age Limitation.
        /// </summary>
        AgeLimitation = 4,
        /// <summary>
        /// Department.
        /// </summary>
        Department = 5,
        /// <summary>
        /// Barcode.
        /// </summary>
        Barcode = 6,
        /// <summary>
        /// Price.
        /// </summary>
        Price = 7,
        /// <summary>
        /// Event.
        /// </summary>
        Event = 8,
        /// <summary>
        /// iBeacon.
        /// </summary>
        iBeacon = 9,
    }

    /// <summary>
    /// Type of match validation for a found content inside the MDCXML.
    /// </summary>
    public enum ContentMatchType
    {
         /// <summary>
        /// Equals.
        /// </summary>
        Equals = 1,
        /// <summary>
        /// NotEquals.
        /// </summary>
        NotEquals = 2,
        /// <summary>
        /// GreaterThan.
        /// </summary>
        GreaterThan = 3,
        /// <summary>
        /// LessThan.
        /// </summary>
        LessThan = 4,
        /// <summary>
        /// Like.
        /// </summary>
        Like=5
    }
}
