using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    /// Handles maybe rescans
    /// </summary>
    public interface IRescanMaybeHandler
    {
        /// <summary>
        /// Process if the rescan is maybe
        /// </summary>
        /// <param name="basket">Instance of the current basket</param>
        /// <param name="shoppingTripEndProperties">The shopping trip end properties</param>
        /// <param name="response">The response from the business server</param>
        /// <returns> True if the rescan is maybe and it was processed</returns>
        bool TryHandleRescanMaybe(IRescanConfirmationBasket basket, ShoppingTripEndPropertiesDTO shoppingTripEndProperties, EndOfTicketResultDTO response);
    }
}
