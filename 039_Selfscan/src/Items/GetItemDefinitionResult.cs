namespace Selfscan.Items
{
  /// <summary>
  /// Defines the results of an item definition retrieval.
  /// </summary>
  public enum GetItemDefinitionResult
  {
    /// <summary>
    /// The item with the specified reference was not found.
    /// </summary>
    ItemNotFound,

    /// <summary>
    /// The item definition was successfully found.
    /// </summary>
    Success,

    /// <summary>
    /// There is no price or the price should not be shown.
    /// </summary>
    NoActivePrice,

    /// <summary>
    /// There was a problem obtaining the item definition from the external data source.
    /// </summary>
    DataSourceUnavailable,

    /// <summary>
    /// There is no item barcode defined.
    /// </summary>
    NoItemBarcode
  }
}
