/*
 * Pairs a snapshot ticket with a comparison ticket and a language.
 */
namespace Selfscan.DTO
{
    public sealed class TicketViewDTO
    {
        public SnapshotTicketDTO Ticket { get; set; }

        public SnapshotTicketDTO ComparisonTicket { get; set; }

        public string Language { get; set; }
    }
}
