/*
 * Enumerates five activator kinds with fixed values 0 to 4.
 */
namespace Velrenia.Promotion.DTO
{
    public enum ActivatorType
    {
        ItemCount = 0,

        ItemAmount = 1,

        TicketCount = 2,

        TicketAmount = 3,

        Alternative = 4
    }
}
