namespace Selfscan.Tickets
{
  /// <summary>
  /// Results of ticket modifications are added to the ticket.
  /// </summary>
  public enum AddToTicketResult
  {
    /// <summary>
    /// Scan has been accepted.
    /// </summary>
    Success = 1,

    /// <summary>
    /// The item with the specified reference was not found.
    /// </summary>
    ItemNotFound = 0,

    /// <summary>
    /// There is no price or the price should not be shown.
    /// </summary>
    NoActivePrice = 2,

    /// <summary>
    /// There was a problem obtaining the item definition from the external data source.
    /// </summary>
    DataSourceUnavailable = 3,

    /// <summary>
    /// There is no item barcode defined.
    /// </summary>
    NoItemBarcode = 4,

    /// <summary>
    /// Item is overdue and should not be allowed to be added to the ticket.
    /// </summary>
    ItemOverdue = 5,

    /// <summary>
    /// Scanning operation should be disallowed.
    /// </summary>
    ScanningNotAllowed = 6,

    /// <summary>
    /// Unique item already scanned therefore no additional scans are allowed.
    /// </summary>
    UniqueItemAlreadyScanned = 7,

    /// <summary>
    /// Unique grouping already exists therefore no additional scans are allowed.
    /// </summary>
    UniqueGroupAlreadyScanned = 8,

    /// <summary>
    /// Quantity is not defined but is required for the item.
    /// </summary>
    QuantityRequired = 9,

    /// <summary>
    /// Item is not allowed to be sold on the way it's packaged.
    /// </summary>
    InvalidPackaging = 10,

    /// <summary>
    /// Quantity is not allowed for the item.
    /// </summary>
    InvalidQuantity = 11,

    /// <summary>
    /// Removal is not allowed.
    /// </summary>
    RemovalNotAllowed = 12,

    /// <summary>
    /// Multiplication is not allowed.
    /// </summary>
    MultiplicationNotAllowed = 13
  }
}
