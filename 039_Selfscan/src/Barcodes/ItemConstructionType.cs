namespace Selfscan.Barcodes
{
  /// <summary>
  /// Defines constructions to the specified item barcode.
  /// </summary>
  /// <remarks>
  /// Virtual and Unknown constructions are currently Myscan-specific.
  /// </remarks>
  public enum ItemConstructionType
  {
    /// <summary>
    /// Normal item barcode.
    /// </summary>
    Default,

    /// <summary>
    /// Item barcode that was not found in an item lookup.
    /// </summary>
    Unknown,

    /// <summary>
    /// Item barcode that was received from a remote property.
    /// </summary>
    Virtual
  }
}
