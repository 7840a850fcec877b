/*
 * Wraps another ticket processor so that Insert, RemoveAt and ModifyQuantity recover from an
 * out-of-date ticket. When the inner call returns OutOfSync, the caller's ticket is synchronized
 * with the server and the same call is retried once on the synced ticket. A second OutOfSync is
 * returned as it is. If synchronizing fails, after is the caller's original ticket and the
 * synchronize result is reported. All other members pass straight through.
 */
using System;
using Velrenia.Selfscan;

namespace Velrenia.Selfscan.Processing
{
    internal class SynchronizingTicketProcessor : ITicketProcessor
    {
        private readonly ITicketProcessor _ticketProcessor;

        public SynchronizingTicketProcessor(ITicketProcessor ticketProcessor)
        {
            _ticketProcessor = ticketProcessor ?? throw new ArgumentNullException(nameof(ticketProcessor));
        }

        public TicketResult Create(TicketMetaData metaData, out TicketData after)
        {
            return _ticketProcessor.Create(metaData, out after);
        }

        public object DeserializeState(TicketMetaData metaData, byte[] stateData)
        {
            return _ticketProcessor.DeserializeState(metaData, stateData);
        }

        public TicketResult Get(string id, out TicketData after)
        {
            return _ticketProcessor.Get(id, out after);
        }

        public TicketResponse Insert(TicketData before, int index, ScanEntry insert, out TicketData after)
        {
            // Null inputs are rejected here, before any server call.
            if (before == null)
                throw new ArgumentNullException(nameof(before));

            if (insert == null)
                throw new ArgumentNullException(nameof(insert));

            var response = _ticketProcessor.Insert(before, index, insert, out after);
            if (response.Result == TicketResult.SynchronizationRequired)
            {
                var result = Synchronize(before, out var syncedTicket);
                if (result == TicketResult.Success)
                {
                    // The index is reused unchanged against the synced ticket.
                    response = _ticketProcessor.Insert(syncedTicket, index, insert, out after);
                }
                else
                {
                    after = before;
                    // The response carries the attempted entry together with the synchronize
                    // failure.
                    response = new TicketResponse(result, insert);
                }
            }

            return response;
        }
        
        public TicketResponse ModifyQuantity(TicketData before, int index, int quantity, out TicketData after)
        {
            if (before == null)
                throw new ArgumentNullException(nameof(before));
            
            var response = _ticketProcessor.ModifyQuantity(before, index, quantity, out after);
            if (response.Result == TicketResult.SynchronizationRequired)
            {
                // Same single retry as Insert, but the quantity is applied to the synced ticket.
                var result = Synchronize(before, out var syncedTicket);
                if (result == TicketResult.Success)
                {
                    response = _ticketProcessor.ModifyQuantity(syncedTicket, index, quantity, out after);
                }
                else
                {
                    after = before;
                    // Unlike Insert, this failure response has no entry.
                    response = new TicketResponse(result, null);
                }
            }

            return response;
        }

        public TicketResponse PriceCheck(TicketData before, ScanEntry check, out TicketData priceCheck)
        {
            return _ticketProcessor.PriceCheck(before, check, out priceCheck);
        }

        public TicketResult RemoveAt(TicketData before, int index, out TicketData after)
        {
            if (before == null)
                throw new ArgumentNullException(nameof(before));

            var result = _ticketProcessor.RemoveAt(before, index, out after);
            if (result == TicketResult.SynchronizationRequired)
            {
                // result is overwritten by the synchronize outcome, so on a synchronize failure
                // that outcome is what the caller sees.
                result = Synchronize(before, out var syncedTicket);
                if (result == TicketResult.Success)
                {
                    result = _ticketProcessor.RemoveAt(syncedTicket, index, out after);
                }
                else
                {
                    after = before;
                }
            }

            return result;
        }

        public byte[] SerializeState(TicketMetaData metaData, object state)
        {
            return _ticketProcessor.SerializeState(metaData, state);
        }

        /// <summary>
        /// Also used by the retry paths above, and it goes to the inner processor without any retry
        /// of its own.
        /// </summary>
        public TicketResult Synchronize(TicketData before, out TicketData after)
        {
            return _ticketProcessor.Synchronize(before, out after);
        }
    }
}
