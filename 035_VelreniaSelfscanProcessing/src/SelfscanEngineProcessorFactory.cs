/*
 * Builds ticket processors, always with SynchronizingTicketProcessor outermost so out-of-sync
 * retries wrap everything. The second overload puts a HybridTicketProcessor between them, given
 * the availability monitor and synchronization context.
 */
using System;
using Velrenia.Logging;
using Velrenia.Rest;
using Velrenia.ServerAvailabilityMonitor;
using Velrenia.Selfscan;

namespace Velrenia.Selfscan.Processing
{
	public static class SelfscanEngineProcessorFactory
	{
		public static ITicketProcessor Create(Uri uri, IRestClient restClient, ILogWriter logWriter)
		{
			return new SynchronizingTicketProcessor(new SelfscanEngineProcessor(uri, restClient, logWriter));
		}

		public static ITicketProcessor Create(Uri uri, IRestClient restClient, ILogWriter logWriter, IServerAvailabilityMonitor serverAvailabilityMonitor, IHybridSynchronizationContext synchronizationContext)
		{
			var selfscanEngineProcessor = new SelfscanEngineProcessor(uri, restClient, logWriter);
			return new SynchronizingTicketProcessor(new HybridTicketProcessor(logWriter, serverAvailabilityMonitor, selfscanEngineProcessor, synchronizationContext));
		}
	}
}
