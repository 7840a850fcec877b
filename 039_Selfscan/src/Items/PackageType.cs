namespace Selfscan.Items
{
  /// <summary>
  /// Defines the packaging of the main item in the ticket structure.
  /// </summary>
  public enum PackageType
  {
    /// <summary>
    /// No packaging.
    /// </summary>
    None,

    /// <summary>
    /// The item is or is inside of a container.
    /// </summary>
    Container,

    /// <summary>
    /// Item in a full container.
    /// </summary>
    FullContainerItem,

    /// <summary>
    /// Item is or is inside of a multipack.
    /// </summary>
    Multipack
  }
}
