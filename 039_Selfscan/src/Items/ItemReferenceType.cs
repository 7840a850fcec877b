namespace Selfscan.Items
{
  /// <summary>
  /// Defines the type of the item reference value.
  /// </summary>
  public enum ItemReferenceType
  {
    /// <summary>
    /// Reference is specified by identification.
    /// </summary>
    Id = 1,

    /// <summary>
    /// Reference is specified by identity.
    /// </summary>
    Identity = 2,

    /// <summary>
    /// Unknown state.
    /// </summary>
    None = 0
  }
}
