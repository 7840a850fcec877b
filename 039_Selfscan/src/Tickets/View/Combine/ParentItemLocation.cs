namespace Selfscan.Tickets.View.Combine
{
  /// <summary>
  /// Enumerates the possible relationships between a parent item and a child item.
  /// </summary>
  internal enum ParentItemLocation
  {
    /// <summary>
    /// Parent item is above child item.
    /// </summary>
    Above,

    /// <summary>
    /// Parent item is below child item.
    /// </summary>
    Below
  }
}
