/*
 * Starts a self-scan ticket for a basket. It asks the ticket processor factory for a new processor
 * on each call, then either creates a ticket tagged with the device origin or continues an
 * existing one by basket id.
 */
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Selfscan.Baskets;
using Velrenia.MyScan.Core.Mobile.Settings;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.Processing;
using System;

namespace Velrenia.MyScan.Core.Mobile.Basket
{
	internal class MobileBasketCreator : IBasketCreator
	{
		private readonly ITicketProcessorFactory _ticketProcessorFactory;
		private readonly string _origin;
		private readonly MobileSettings _settings;

		public MobileBasketCreator(ITicketProcessorFactory ticketProcessorFactory, string origin, MobileSettings settings)
		{
			_ticketProcessorFactory = ticketProcessorFactory ?? throw new ArgumentNullException(nameof(ticketProcessorFactory));
			_origin = origin ?? throw new ArgumentNullException(nameof(origin));
			_settings = settings ?? throw new ArgumentNullException(nameof(settings));
		}

		public ITicket CreateOrContinue(BasketStartData startData)
		{
			if (startData == null)
			{
				throw new ArgumentNullException(nameof(startData));
			}

			// The processor is built from startData's store, customer and language plus this
			// creator's settings, not settings from startData.
			var ticketProcessor = _ticketProcessorFactory.Create(startData.StoreId, startData.CustomerId,	startData.Language,	_settings);

			// A null or empty BasketId creates a ticket. Any other value, even whitespace,
			// continues that basket.
			var ticket = string.IsNullOrEmpty(startData.BasketId)
				? CreateTicket(startData, ticketProcessor)
				: ContinueTicket(startData, ticketProcessor);

			return ticket;
		}

		internal virtual ITicket ContinueTicket(BasketStartData startData, ITicketProcessor ticketProcessor)
		{
			return Ticket.Continue(startData.BasketId, ticketProcessor);
		}

		internal virtual ITicket CreateTicket(BasketStartData startData, ITicketProcessor ticketProcessor)
		{
			// The origin string, Android or iPhone as the factory supplies it, is stored under the
			// Origin attribute of the ticket metadata.
			var origin = new AttributeCollection {{"Origin", _origin}};
			var ticketMetaData = new TicketMetaData(startData.CustomerId, startData.StoreId, startData.Language, origin);
			return Ticket.Create(ticketMetaData, ticketProcessor);
		}
	}
}
