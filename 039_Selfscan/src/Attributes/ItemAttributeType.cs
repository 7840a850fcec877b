using System.Linq;

namespace Selfscan.Attributes
{
  /// <summary>
  /// Defines the item related properties that are specifiable outside of the normal item barcode properties.
  /// </summary>
  public enum ItemAttributeType
  {
    /// <summary>
    /// Whether or not the item is allowed to be scanned more than once.
    /// </summary>
    AllowDuplication,

    /// <summary>
    /// Flag that determines whether or not scanning the item barcode is allowed.
    /// </summary>
    AllowScan,

    /// <summary>
    /// Way in which a shopper is allowed to use discounts on this item.
    /// </summary>
    AllowedDiscount,

    /// <summary>
    /// Indicates whether quantity should be shown
    /// </summary>
    AskQuantity,

    /// <summary>
    /// The scaled pricing (item or case) price code
    /// </summary>
    ScaledPriceCode,

    /// <summary>
    /// Default item quantity.
    /// </summary>
    DefaultQuantity,

    /// <summary>
    /// Expiration date of the barcode.
    /// </summary>
    ExpirationDate,

    /// <summary>
    /// Number of individual items within the case/bulk item barcode.
    /// </summary>
    InnerQuantity,

    /// <summary>
    /// Flag that determines whether or not the system should alert the shopper when a $0.00 item is scanned.
    /// </summary>
    IgnoreZeroPrice,

    /// <summary>
    /// Exchange rate (used for exempt tax calculation)
    /// </summary>
    ExchangeRate,

    /// <summary>
    /// Override item point value from a barcode.
    /// </summary>
    Points,

    /// <summary>
    /// Overridden unit price of the item.
    /// </summary>
    /// <remarks>
    /// WARNING: LEGACY CODE
    /// This is currently being used by price-embedded barcodes and customer added items
    /// at the time of this comment.  The new mechanism with sequenced AIM barcodes will
    /// likely deprecate this architecture.  Check the POS barcode format properties 'Price',
    /// 'PriceSource', and 'PriceOnly' (as of v1.1 and beyond).</remarks>
    UnitPrice,

    /// <summary>
    /// Overridden sale price of the item.
    /// </summary>
    /// <remarks>
    /// This is a temporary feature for this build in which the sale price is above unit price.  IT SHOULD
    /// ONLY BE USED ON A SINGLE ITEM BARCODE.  IN ANY OTHER AIM SEQUENCES THAT INCORPORATE A PRICE EMBEDDED BARCODE,
    /// THAT IS NOT START OF THE SEQUENCE, THE CURRENT SUPPORT IS QUITE UNTESTED AND HAS KNOWN ISSUES.</remarks>
    SalePrice,

    /// <summary>
    /// Flag for unique items.
    /// </summary>
    /// <remarks>
    /// This technically has a graphical effect with respect to the screen repositioning the item to the center of the screen.
    /// </remarks>
    Unique,

    /// <summary>
    /// Determines if a unique item should be placed in a grouping with another item or not.
    /// </summary>
    UniqueGroup,

    /// <summary>
    /// Flag that determines whether the item barcode should visibly appear or not.
    /// </summary>
    Visible,

    /// <summary>
    /// Total weight of the bulk item barcode.
    /// </summary>
    Weight,

    /// <summary>
    /// Flag that determines whether or not the shopper can rescan the item at the terminal.
    /// </summary>
    CanRescan,

    /// <summary>
    /// Whether or not the item should be counted.
    /// </summary>
    CountItem,

    /// <summary>
    /// Flag that determines whether or not the item should get sent to the POS.
    /// </summary>
    SendToPos,

    /// <summary>
    /// The liquidation to execute on the item.
    /// </summary>
    Liquidation,

    /// <summary>
    /// Whether or not the shopper is allowed to remove the item.
    /// </summary>
    AllowRemove,

    /// <summary>
    /// the raw GS1-15 info 
    /// </summary>
    GS1_15,

    /// <summary>
    /// the raw GS1-17 info 
    /// </summary>
    GS1_17,

    /// <summary>
    /// old unit factor 
    /// </summary>
    OldUnitFactor,

    /// <summary>
    /// new unit factor 
    /// </summary>
    NewUnitFactor,
  }
}
