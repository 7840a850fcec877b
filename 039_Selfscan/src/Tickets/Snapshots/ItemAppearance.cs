using System;

namespace Selfscan.Tickets.Snapshots
{
  /// <summary>
  /// Defaults describing the appearance of the item snapshot.
  /// </summary>
  [Flags]
  public enum ItemAppearance
  {
    /// <summary>
    /// The item snapshot only exists on the base ticket.
    /// </summary>
    BaseTicket = 1,

    /// <summary>
    /// The item snapshot only exists on the comparison ticket.
    /// </summary>
    ComparedTicket = 2,

    /// <summary>
    /// The item snapshot exists on both tickets.
    /// </summary>
    Both = (BaseTicket | ComparedTicket)
  }
}
