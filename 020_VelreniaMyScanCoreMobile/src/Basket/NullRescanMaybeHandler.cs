/*
 * Rescan-maybe handler that returns false for every call, whatever basket, trip properties or
 * response it receives.
 */
using Velrenia.MyScan.Core.Selfscan.Baskets;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;

namespace Velrenia.MyScan.Core.Mobile.Basket
{
	internal class NullRescanMaybeHandler : IRescanMaybeHandler
	{
		public bool TryHandleRescanMaybe(IRescanConfirmationBasket basket, ShoppingTripEndPropertiesDTO shoppingTripEndProperties,	EndOfTicketResultDTO response)
		{
			return false;
		}
	}
}
