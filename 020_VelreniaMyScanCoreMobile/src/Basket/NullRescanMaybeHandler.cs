using Velrenia.MyScan.Core.Selfscan.Baskets;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;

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
