namespace Selfscan.Items
{
  /// <summary>
  /// Defines the types of the items.
  /// </summary>
  public enum ItemType
  {
    /// <summary>
    /// Normal item barcode.
    /// </summary>
    MainItem = 1,

    /// <summary>
    /// Item deposit.
    /// </summary>
    ItemDeposit,

    /// <summary>
    /// Container barcode.
    /// </summary>
    Container,

    /// <summary>
    /// Container deposit.
    /// </summary>
    ContainerDeposit,

    /// <summary>
    /// Additional item.
    /// </summary>
    AdditionalItem
  }
}
