namespace Selfscan.Tickets.Xml
{
  /// <summary>
  /// Defines where the ticket was originated from.
  /// </summary>
  public enum Origins
  {
    /// <summary>
    /// Self-scanning is the origin of the ticket.
    /// </summary>
    SELF_SCAN,

    /// <summary>
    /// The POS is the origin of the ticket.
    /// </summary>
    POS,

    /// <summary>
    /// The ticket has not been processed.
    /// </summary>
    NOT_PROCESSED,

    /// <summary>
    /// Shopping trip was not executed.
    /// </summary>
    SKIPPED,

    /// <summary>
    /// The ticket was created in an error state.
    /// </summary>
    ERROR,

    /// <summary>
    /// Shopper voided the the ticket in the current trip.
    /// </summary>
    CURRENT_VOID,

    /// <summary>
    /// Shopper voided the the ticket in a previous trip.
    /// </summary>
    PREVIOUS_VOID,
    QUEUE_BUSTING,
    QUEUE_BUSTING_POS,
    IPHONE,
    ANDROID,
    TERMINAL_RESCAN
  }
}
