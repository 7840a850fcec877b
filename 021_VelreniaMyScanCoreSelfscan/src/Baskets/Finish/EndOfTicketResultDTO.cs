/*
 * Holds an end-of-ticket outcome string and its POS ticket result.
 */
namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    public sealed class EndOfTicketResultDTO
    {
        public string TicketResult { get; set; }
        public PosTicketResultDTO PosTicketResult { get; set; }
    }
}
