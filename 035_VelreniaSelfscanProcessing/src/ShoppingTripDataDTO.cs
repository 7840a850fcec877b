/*
 * Shape of the shopping-trip data reply; the engine processor reads only Ticket and
 * ShoppingTripStatus from it.
 */
using Velrenia.Selfscan;
using Velrenia.Selfscan.DTO;
using Velrenia.ShoppingTripInfo.DTO;

namespace Velrenia.Selfscan.Processing
{
	public class ShoppingTripDataDTO
	{
		public TicketDTO Ticket { get; set; }
		public ShoppingTripInfoDTO ShoppingTripInfo { get; set; }
		public string ShoppingTripStatus { get; set; }
		public string LastAction { get; set; }
	}
}
