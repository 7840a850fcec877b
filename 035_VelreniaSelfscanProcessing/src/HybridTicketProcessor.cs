/*
 * Lets a trip go on while the store's server can't be reached. While the availability monitor
 * reports the server online, every call goes to the server processor; a call that finds the
 * server unavailable marks it offline, starts the monitor's online check and is done locally by a
 * DefaultTicketProcessor instead. Entries scanned offline carry HybridOfflineItem=true, and the
 * shared synchronization context records that the server's ticket is behind. The first call once
 * the server is back synchronizes the ticket before it goes to the server.
 */
using System;
using Velrenia.Logging;
using Velrenia.Selfscan.Attributes;
using Velrenia.ServerAvailabilityMonitor;

namespace Velrenia.Selfscan.Processing
{
    internal class HybridTicketProcessor : ITicketProcessor
    {
        private readonly ILogWriter _logWriter;
        private readonly IServerAvailabilityMonitor _serverAvailabilityMonitor;
        private readonly ITicketProcessor _onlineProcessor;
        private readonly IHybridSynchronizationContext _synchronizationContext;
        private readonly ITicketProcessor _offlineProcessor = new DefaultTicketProcessor();

        public HybridTicketProcessor(ILogWriter logWriter, IServerAvailabilityMonitor serverAvailabilityMonitor, ITicketProcessor onlineProcessor, IHybridSynchronizationContext synchronizationContext)
        {
            _logWriter = logWriter;
            _serverAvailabilityMonitor = serverAvailabilityMonitor ?? throw new ArgumentNullException(nameof(serverAvailabilityMonitor));
            _onlineProcessor = onlineProcessor ?? throw new ArgumentNullException(nameof(onlineProcessor));
            _synchronizationContext = synchronizationContext ?? throw new ArgumentNullException(nameof(synchronizationContext));
        }

        public TicketResult Create(TicketMetaData metaData, out TicketData after)
        {
            if (_serverAvailabilityMonitor.ServerOnline && IsAvailable(_onlineProcessor.Create(metaData, out after), out var result))
                return result;

            _synchronizationContext.IsSyncronizationNeeded = true;
            return _offlineProcessor.Create(metaData, out after);
        }

        public TicketResult Get(string id, out TicketData after)
        {
            if (_serverAvailabilityMonitor.ServerOnline && IsAvailable(_onlineProcessor.Get(id, out after), out var result))
                return result;

            return _offlineProcessor.Get(id, out after);
        }

        public TicketResponse Insert(TicketData before, int index, ScanEntry insert, out TicketData after)
        {
            if (TrySynchronize(ref before))
            {
                var response = _onlineProcessor.Insert(before, index, insert, out after);
                if (IsAvailable(response.Result, out _))
                    return response;
            }

            var attributes = new ReadOnlyAttributeCollection(insert.Attributes);
            attributes.SetValue(AttributeNames.HybridOfflineItemAttribute, new AttributeValues(new[] { "true" }));
            _synchronizationContext.IsSyncronizationNeeded = true;
            return _offlineProcessor.Insert(before, index, new ScanEntry(insert.Timestamp, insert.Quantity, insert.Barcode, insert.Packaging, attributes), out after);
        }

        public TicketResult RemoveAt(TicketData before, int index, out TicketData after)
        {
            if (TrySynchronize(ref before) && IsAvailable(_onlineProcessor.RemoveAt(before, index, out after), out var result))
                return result;

            _synchronizationContext.IsSyncronizationNeeded = true;
            return _offlineProcessor.RemoveAt(before, index, out after);
        }

        public TicketResponse ModifyQuantity(TicketData before, int index, int quantity, out TicketData after)
        {
            if (TrySynchronize(ref before))
            {
                var response = _onlineProcessor.ModifyQuantity(before, index, quantity, out after);
                if (IsAvailable(response.Result, out _))
                    return response;
            }

            _synchronizationContext.IsSyncronizationNeeded = true;
            return _offlineProcessor.ModifyQuantity(before, index, quantity, out after);
        }

        public TicketResponse PriceCheck(TicketData before, ScanEntry check, out TicketData priceCheck)
        {
            if (_serverAvailabilityMonitor.ServerOnline)
            {
                var response = _onlineProcessor.PriceCheck(before, check, out priceCheck);
                if (IsAvailable(response.Result, out _))
                    return response;
            }

            return _offlineProcessor.PriceCheck(before, check, out priceCheck);
        }

        public TicketResult Synchronize(TicketData before, out TicketData after)
        {
            var result = _onlineProcessor.Synchronize(before, out after);
            if (result == TicketResult.Success)
                _synchronizationContext.IsSyncronizationNeeded = false;

            return result;
        }

        public byte[] SerializeState(TicketMetaData metaData, object state)
        {
            return _onlineProcessor.SerializeState(metaData, state);
        }

        public object DeserializeState(TicketMetaData metaData, byte[] stateData)
        {
            return _onlineProcessor.DeserializeState(metaData, stateData);
        }

        /// <summary>
        /// Whether the call may go to the server: the server is online and, where changes were made
        /// offline, the ticket was synchronized first (before is then the synchronized ticket).
        /// </summary>
        private bool TrySynchronize(ref TicketData before)
        {
            if (!_serverAvailabilityMonitor.ServerOnline)
                return false;

            if (!_synchronizationContext.IsSyncronizationNeeded)
                return true;

            var result = Synchronize(before, out var synchronized);
            if (result == TicketResult.Success)
                before = synchronized;

            return IsAvailable(result, out _) && result == TicketResult.Success;
        }

        /// <summary>
        /// Passes the server's result on, or marks the server offline when it was unavailable.
        /// </summary>
        private bool IsAvailable(TicketResult result, out TicketResult passed)
        {
            passed = result;
            if (result != TicketResult.ServiceUnavailable)
                return true;

            _logWriter?.Write("The server is unavailable; the ticket is processed offline.", LogLevel.Warning);
            _serverAvailabilityMonitor.SetServerOffline();
            _serverAvailabilityMonitor.StartOnlineCheck();
            return false;
        }
    }
}
