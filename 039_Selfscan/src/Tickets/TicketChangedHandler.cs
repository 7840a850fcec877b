namespace Selfscan.Tickets
{
  /// <summary>
  /// Represents the method that handles a change of the ticket.
  /// </summary>
  /// <param name="ticket">The ticket that was changed.</param>
  /// <param name="scanRecord">The scan record involved in the change.</param>
  public delegate void TicketChangedHandler(Ticket ticket, ScanRecord scanRecord);
}
