using Selfscan.Settings;
using Selfscan.Trip;
using System;
using System.IO;

namespace Selfscan.Tickets.Serialization
{
  /// <summary>
  /// Defines how to convert a ticket to a stream and back.
  /// </summary>
  [Obsolete]
  public interface ITicketSerializer
  {
    /// <summary>
    /// Serializes a ticket to a stream.
    /// </summary>
    /// <param name="ticket">The <see cref="Ticket"/> representing the items scanned in a shopping experience.</param>
    /// <param name="stream">Stream to serialize the <paramref name="ticket"/> to.</param>
    void SerializeTicket(Ticket ticket, Stream stream);

    /// <summary>
    /// Deserializes a ticket from a previously serialized object on a stream.
    /// </summary>
    /// <param name="trip">Current shopping trip instance.</param>
    /// <param name="ticketSettings">The current ticket settings to use for returning the <see cref="Ticket"/> object.</param>
    /// <param name="stream">Stream to use to parse the serialized ticket.</param>
    /// <returns>A <see cref="Ticket"/> object based on the values from <paramref name="stream"/>.</returns>
    Ticket DeserializeTicket(ShoppingTrip trip, TicketSettings ticketSettings, Stream stream);
  }
}
