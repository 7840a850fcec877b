namespace Selfscan.Items
{
  /// <summary>
  /// Defines choices of item descriptions.
  /// </summary>
  public enum ItemDescriptionType
  {
    /// <summary>
    /// Default item description.
    /// </summary>
    Default,

    /// <summary>
    /// Short item description.
    /// </summary>
    Short,

    /// <summary>
    /// Long item description.
    /// </summary>
    Long
  }
}
