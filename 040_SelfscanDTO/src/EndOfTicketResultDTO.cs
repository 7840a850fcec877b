/*
 * Pairs a ticket result string with the detailed POS ticket result.
 */
namespace Selfscan.DTO
{
    public class EndOfTicketResultDTO
    {
        public string TicketResult { get; set; }

        public PosTicketResultDTO PosTicketResult { get; set; }
    }
}
