/*
 * Lets a basket end its rescan-confirmation step by skipping or by confirming, each with the
 * shopping-trip end properties. IRescanMaybeHandler.TryHandleRescanMaybe receives a basket of this
 * type together with the server's end-of-ticket result.
 */
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.ShoppingTripInfo.DTO;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    public interface IRescanConfirmationBasket
    {
        /// <summary>
        ///     Skips the basket rescan confirmation
        /// </summary>
        /// <param name="shoppingTripEndProperties"> ShoppingTripEndProperties</param>
        void Skip(ShoppingTripEndPropertiesDTO shoppingTripEndProperties);

        /// <summary>
        ///     Confirms the basket rescan
        /// </summary>
        /// <param name="shoppingTripEndProperties"> ShoppingTripEndProperties</param>
        void Confirm(ShoppingTripEndPropertiesDTO shoppingTripEndProperties);
    }
}
