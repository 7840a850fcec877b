using Velrenia.MyScan.Core.Baskets;
using Velrenia.Selfscan;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    ///     Provides ways starting a new or continuing an existing basket, optionally with a first item
    /// </summary>
    public interface IBasketCreator
    {
        /// <summary>
        ///     Starts a new basket or check if there is a basket to continue (given some context data), optionally with a first
        ///     item
        /// </summary>
        /// <param name="startData"> StartData to use when continuing or starting a new basket</param>
        /// <returns> Returns ticket data</returns>
        /// <exception cref="TicketStatusNotOkException">
        ///     Is thrown when the business server returns an error, which is indicated by a
        ///     Status code != OK
        /// </exception>
        ITicket CreateOrContinue(BasketStartData startData);
    }
}
