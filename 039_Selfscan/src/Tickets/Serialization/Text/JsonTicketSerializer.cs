/*
 * Converts tickets to and from JSON in the configured encoding, going through SelfscanDtoMapper
 * both ways. Serializing writes ISO-formatted dates; deserializing reads the rest of the stream
 * and rebuilds the ticket against the given trip and settings.
 */
using System.IO;
using System.Text;
using Selfscan.DTO;
using Selfscan.Settings;
using Selfscan.Trip;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Selfscan.Tickets.Serialization.Text
{
    public class JsonTicketSerializer : ITicketSerializer
    {
        public JsonTicketSerializer(Encoding encoding)
        {
            Encoding = encoding;
        }

        public Encoding Encoding { get; private set; }

        public void SerializeTicket(Ticket ticket, Stream stream)
        {
            string json = JsonConvert.SerializeObject(SelfscanDtoMapper.MapToDto(ticket), new IsoDateTimeConverter());
            byte[] bytes = Encoding.GetBytes(json);
            // Bytes go at the stream's current position, with no flush or close here.
            stream.Write(bytes, 0, bytes.Length);
        }

        public Ticket DeserializeTicket(ShoppingTrip trip, TicketSettings ticketSettings, Stream stream)
        {
            // The reader is never disposed, so it does not close the caller's stream.
            TicketDTO dto = JsonConvert.DeserializeObject<TicketDTO>(new StreamReader(stream, Encoding).ReadToEnd());
            return SelfscanDtoMapper.MapToModel(dto, trip, ticketSettings, true);
        }
    }
}
