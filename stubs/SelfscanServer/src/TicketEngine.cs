/*
 * Part of the stand-in for the store's self-scan server: the ticket engine that 035's
 * SelfscanEngineProcessor calls. It keeps the trips in memory and prices scan entries from the
 * store's item file, Data/Stores/{storeId}/Items.json: one regular item per unit, and one container
 * item when the chosen packaging refers to an item of the file (a full container's price is its units'
 * deposit); a coupon of the customer's (Data/Coupons.json) is activated as an item without a price. A
 * trip's ticket carries the store's name (Data/Stores/{storeId}/Store.json) as its attribute StoreName. A change names the ticket version
 * it was made on; on the current version it answers with the delta (013 DtoMapper.GetDelta), on
 * any other it asks the client to synchronize; an ended trip takes no more changes. The models and the wire text come from 032
 * (TicketDtoMapper) and the DTO parts 034/037.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.DTO;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.DTO;
using Velrenia.Selfscan.Processing;
using Velrenia.ShoppingTripInfo.DTO;

namespace SelfscanServer
{
    public sealed class TicketEngine
    {
        /// <summary>
        /// The interface version the engine serves: quantity changes (1) and trip data by ticket id (2).
        /// </summary>
        public const int TicketInterfaceVersion = 2;

        private const string TripStarted = "TripStarted";

        private readonly StoreData _storeData;
        private readonly Dictionary<string, Trip> _trips = new Dictionary<string, Trip>();
        private readonly object _lock = new object();

        public TicketEngine(StoreData storeData)
        {
            _storeData = storeData;
        }

        public ShoppingTripStartResultDTO StartTrip(ShoppingTripStartDataDTO start)
        {
            var metaData = start.TicketMetaData;
            if (LoadItems(metaData.StoreId) == null)
            {
                return new ShoppingTripStartResultDTO
                {
                    Result = ShoppingTripStartResult.CreateTicketError.ToString(),
                    TicketResult = TicketDtoMapper.CreateTicketResultDto(TicketResult.ServiceUnavailable, null, TicketInterfaceVersion)
                };
            }

            var store = _storeData.Read<Dictionary<string, string>>(_storeData.GetStoreFile(metaData.StoreId, "Store", ".json"));
            var attributes = store != null && store.TryGetValue("Name", out var name) ? new[] { new AttributeDTO { Name = "StoreName", Value = name } } : null;
            var ticket = Build(new TicketDTO { Id = UniqueIdGenerator.CreateUniqueId(), Version = "0", MetaData = metaData, Attributes = attributes }, new ScanEntryDTO[0], new ScanEntryDTO[0], new ItemDTO[0]);
            var startProperties = new ShoppingTripStartPropertiesDTO(UniqueIdGenerator.CreateUniqueId())
            {
                TicketId = ticket.Id,
                CustomerId = metaData.CustomerId,
                CustomerLanguage = metaData.Language,
                Origin = start.Origin,
                StoreId = metaData.StoreId,
                Timestamp = metaData.Started
            };
            var trip = new Trip { Ticket = ticket, Info = new ShoppingTripInfoDTO { TripStartProperties = startProperties }, LastAction = "TripStart" };
            lock (_lock)
            {
                _trips[ticket.Id] = trip;
            }

            return new ShoppingTripStartResultDTO
            {
                Result = ShoppingTripStartResult.Success.ToString(),
                TicketResult = TicketDtoMapper.CreateTicketResultDto(TicketResult.Success, ticket, TicketInterfaceVersion),
                ShoppingTripResult = new ShoppingTripInfoResultDTO { Result = ShoppingTripStartResult.Success.ToString(), ShoppingTripInfo = trip.Info }
            };
        }

        /// <summary>
        /// Gets the trip data of a ticket, or null if there is no such ticket.
        /// </summary>
        public object GetShoppingTripData(string ticketId)
        {
            lock (_lock)
            {
                return ticketId != null && _trips.TryGetValue(ticketId, out var trip)
                    ? new { trip.Ticket, ShoppingTripInfo = trip.Info, ShoppingTripStatus = trip.Status, trip.LastAction }
                    : null;
            }
        }

        public TicketResultDTO GetTicket(string ticketId)
        {
            lock (_lock)
            {
                return ticketId != null && _trips.TryGetValue(ticketId, out var trip)
                    ? TicketDtoMapper.CreateTicketResultDto(TicketResult.Success, trip.Ticket, TicketInterfaceVersion)
                    : TicketDtoMapper.CreateTicketResultDto(TicketResult.TicketNotFound, new TicketDTO { Id = ticketId }, TicketInterfaceVersion);
            }
        }

        public TicketResponseDTO Insert(string ticketId, string ticketVersion, int index, ScanEntryDTO entry)
        {
            lock (_lock)
            {
                if (!TryGetTrip(ticketId, ticketVersion, out var trip, out var result))
                    return Response(result, entry, null, null, null);

                var priced = Price(trip.Ticket, entry, true);
                if (priced.Result != TicketResult.Success)
                    return Response(priced.Result, entry, priced.Packagings, priced.Information, null);

                var entries = trip.Ticket.ScanEntries.ToList();
                entries.Insert(Math.Clamp(index, 0, entries.Count), entry);
                var delta = Update(trip, "InsertDelta", entries, trip.Ticket.RemovedEntries, trip.Ticket.Items.Concat(priced.Items));
                return Response(TicketResult.Success, entry, null, priced.Information, delta);
            }
        }

        public TicketResultDTO RemoveAt(string ticketId, string ticketVersion, int index)
        {
            lock (_lock)
            {
                if (!TryGetTrip(ticketId, ticketVersion, out var trip, out var result))
                    return TicketDtoMapper.CreateTicketResultDto(result, trip?.Ticket ?? new TicketDTO { Id = ticketId }, TicketInterfaceVersion);

                var entries = trip.Ticket.ScanEntries.ToList();
                if (index < 0 || index >= entries.Count)
                    return TicketDtoMapper.CreateTicketResultDto(TicketResult.ItemNotFound, trip.Ticket, TicketInterfaceVersion);

                var removedEntries = trip.Ticket.RemovedEntries.Append(entries[index]);
                entries.RemoveAt(index);
                var delta = Update(trip, "RemoveAtDelta", entries, removedEntries, trip.Ticket.Items);
                return TicketDtoMapper.CreateTicketResultDto(TicketResult.Success, delta, TicketInterfaceVersion);
            }
        }

        public TicketResponseDTO ModifyQuantity(string ticketId, string ticketVersion, int index, int quantity)
        {
            lock (_lock)
            {
                if (!TryGetTrip(ticketId, ticketVersion, out var trip, out var result))
                    return Response(result, null, null, null, null);

                var entries = trip.Ticket.ScanEntries.ToList();
                if (index < 0 || index >= entries.Count)
                    return Response(TicketResult.ItemNotFound, null, null, null, null);

                var entry = entries[index];
                var modified = new ScanEntryDTO { Id = entry.Id, Quantity = quantity, Attributes = entry.Attributes, Timestamp = entry.Timestamp, Barcode = entry.Barcode, Packaging = entry.Packaging };
                var priced = Price(trip.Ticket, modified, true);
                if (priced.Result != TicketResult.Success)
                    return Response(priced.Result, entry, priced.Packagings, priced.Information, null);

                entries[index] = modified;
                var items = trip.Ticket.Items.Where(item => item.ScanEntryId != entry.Id).Concat(priced.Items);
                var delta = Update(trip, "ModifyQuantityDelta", entries, trip.Ticket.RemovedEntries, items);
                return Response(TicketResult.Success, modified, null, priced.Information, delta);
            }
        }

        /// <summary>
        /// Answers with a ticket that holds the checked entry alone; the trip's ticket stays as it is.
        /// </summary>
        public TicketResponseDTO PriceCheck(string ticketId, ScanEntryDTO entry)
        {
            lock (_lock)
            {
                if (ticketId == null || !_trips.TryGetValue(ticketId, out var trip))
                    return Response(TicketResult.TicketNotFound, entry, null, null, null);

                var priced = Price(trip.Ticket, entry, false);
                if (priced.Result != TicketResult.Success)
                    return Response(priced.Result, entry, priced.Packagings, priced.Information, null);

                var ticket = Build(trip.Ticket, new[] { entry }, new ScanEntryDTO[0], priced.Items);
                return Response(TicketResult.Success, entry, priced.Packagings, priced.Information, ticket);
            }
        }

        /// <summary>
        /// Takes over what the client changed: its entries that are new or have another quantity
        /// (entries of unknown items are dropped) and its removed entries. Entries that only this side
        /// holds stay. A ticket this side doesn't know is started from the client's.
        /// </summary>
        public TicketResultDTO Synchronize(TicketDTO client)
        {
            lock (_lock)
            {
                if (!_trips.TryGetValue(client.Id, out var trip))
                {
                    var ticket = Build(new TicketDTO { Id = client.Id, Version = "0", MetaData = client.MetaData }, new ScanEntryDTO[0], new ScanEntryDTO[0], new ItemDTO[0]);
                    trip = new Trip { Ticket = ticket, Info = new ShoppingTripInfoDTO() };
                    _trips[client.Id] = trip;
                }

                var clientRemoved = client.RemovedEntries ?? new ScanEntryDTO[0];
                var removedIds = new HashSet<string>(clientRemoved.Select(entry => entry.Id));
                var entries = trip.Ticket.ScanEntries.Where(entry => !removedIds.Contains(entry.Id)).ToList();
                var items = trip.Ticket.Items.ToList();
                foreach (var entry in client.ScanEntries ?? new ScanEntryDTO[0])
                {
                    var index = entries.FindIndex(known => known.Id == entry.Id);
                    if (index >= 0 && entries[index].Quantity == entry.Quantity)
                        continue;

                    var priced = Price(trip.Ticket, entry, false);
                    if (priced.Result != TicketResult.Success)
                        continue;

                    items.RemoveAll(item => item.ScanEntryId == entry.Id);
                    items.AddRange(priced.Items);
                    if (index >= 0)
                        entries[index] = entry;
                    else
                        entries.Add(entry);
                }

                var knownRemoved = new HashSet<string>(trip.Ticket.RemovedEntries.Select(entry => entry.Id));
                var removedEntries = trip.Ticket.RemovedEntries.Concat(clientRemoved.Where(entry => !knownRemoved.Contains(entry.Id)));
                Update(trip, "Synchronize", entries, removedEntries, items);
                return TicketDtoMapper.CreateTicketResultDto(TicketResult.Success, trip.Ticket, TicketInterfaceVersion);
            }
        }

        /// <summary>
        /// Gets the ticket of a started trip, or null if there is no started trip of that id, or the
        /// ticket has another version than the given one (if one is given).
        /// </summary>
        public TicketDTO GetStartedTicket(string ticketId, string ticketVersion)
        {
            lock (_lock)
            {
                return ticketId != null && _trips.TryGetValue(ticketId, out var trip) && trip.Status == TripStarted
                    && (ticketVersion == null || trip.Ticket.Version == ticketVersion) ? trip.Ticket : null;
            }
        }

        /// <summary>
        /// Ends a started trip with a status as the app reads it (e.g. Finished, Rescan, Cancelled).
        /// </summary>
        /// <returns>False if there is no started trip of that id.</returns>
        public bool EndTrip(string ticketId, string status, string action)
        {
            lock (_lock)
            {
                if (ticketId == null || !_trips.TryGetValue(ticketId, out var trip) || trip.Status != TripStarted)
                    return false;

                trip.Status = status;
                trip.LastAction = action;
                return true;
            }
        }

        private bool TryGetTrip(string ticketId, string ticketVersion, out Trip trip, out TicketResult result)
        {
            if (ticketId == null || !_trips.TryGetValue(ticketId, out trip))
            {
                trip = null;
                result = TicketResult.TicketNotFound;
            }
            else
            {
                result = trip.Status != TripStarted ? TicketResult.ScanningNotAllowed
                    : trip.Ticket.Version == ticketVersion ? TicketResult.Success : TicketResult.SynchronizationRequired;
            }

            return result == TicketResult.Success;
        }

        /// <summary>
        /// Makes the changed ticket the trip's current one, one version on, and gives the delta.
        /// </summary>
        private static TicketDTO Update(Trip trip, string action, IEnumerable<ScanEntryDTO> entries, IEnumerable<ScanEntryDTO> removedEntries, IEnumerable<ItemDTO> items)
        {
            var before = trip.Ticket;
            trip.Ticket = Build(before, entries, removedEntries, items);
            trip.LastAction = action;
            return DtoMapper.GetDelta(before, trip.Ticket);
        }

        /// <summary>
        /// Builds the next version of a ticket; its items follow the order of their entries, and
        /// items of entries it no longer holds are left out.
        /// </summary>
        private static TicketDTO Build(TicketDTO before, IEnumerable<ScanEntryDTO> entries, IEnumerable<ScanEntryDTO> removedEntries, IEnumerable<ItemDTO> items)
        {
            var entryArray = entries.ToArray();
            var positions = new Dictionary<string, int>();
            for (var i = 0; i < entryArray.Length; i++)
                positions.TryAdd(entryArray[i].Id, i);

            return new TicketDTO
            {
                Id = before.Id,
                Version = (int.Parse(before.Version) + 1).ToString(),
                MetaData = before.MetaData,
                ScanEntries = entryArray,
                RemovedEntries = removedEntries.ToArray(),
                Items = items.Where(item => positions.ContainsKey(item.ScanEntryId)).OrderBy(item => positions[item.ScanEntryId]).ToArray(),
                ActivatedTicketPromotions = before.ActivatedTicketPromotions ?? new ActivatedPromotionDTO[0],
                Attributes = before.Attributes,
                Tags = before.Tags
            };
        }

        /// <summary>
        /// Prices a scan entry of a ticket from the store's item file.
        /// </summary>
        /// <param name="requirePackaging">Whether an item that needs packaging is refused without one.</param>
        private Priced Price(TicketDTO ticket, ScanEntryDTO entry, bool requirePackaging)
        {
            var items = LoadItems(ticket.MetaData.StoreId) ?? new StoreItem[0];
            var scanEntry = TicketDtoMapper.CreateScanEntry(entry);
            var storeItem = items.FirstOrDefault(item => item.Barcode == scanEntry.Barcode.BarcodeString);
            if (storeItem == null)
                return PriceCoupon(ticket, entry, scanEntry);

            var priced = new Priced(TicketResult.Success, storeItem.AdditionalInformation) { Packagings = storeItem.Packagings ?? new PackagingDTO[0] };
            var packagings = priced.Packagings.Select(TicketDtoMapper.CreatePackaging).ToList();
            var packaging = scanEntry.Packaging;
            // An undefined packaging asks for the item's recommended one, the first it offers.
            if (packaging.Type == PackagingType.Undefined && packagings.Count > 0)
                packaging = packagings[0];

            if (scanEntry.Quantity < 0)
                priced.Result = TicketResult.InvalidQuantity;
            else if (packaging == Packaging.None && packagings.Count > 0 && requirePackaging)
                priced.Result = TicketResult.PackagingRequired;
            else if (packaging != Packaging.None && !packagings.Contains(packaging))
                priced.Result = TicketResult.InvalidPackaging;
            if (priced.Result != TicketResult.Success)
                return priced;

            var container = items.FirstOrDefault(item => packaging != Packaging.None && item.Barcode == packaging.ContainerReference.Value);
            // A full container's price is a deposit that its items carry, each an equal share; the container itself then costs nothing.
            var share = container != null && packaging.Type == PackagingType.FullContainerItem && scanEntry.Quantity > 0 ? container.Price / scanEntry.Quantity : 0m;
            priced.Items.AddRange(Enumerable.Range(0, scanEntry.Quantity).Select(unit => TicketDtoMapper.CreateItemDto(CreateItem(scanEntry, ItemType.Regular, storeItem, storeItem.Price,
                share > 0 ? CreateItem(scanEntry, ItemType.Deposit, container, share, null) : null))));
            if (container != null)
                priced.Items.Add(TicketDtoMapper.CreateItemDto(CreateItem(scanEntry, ItemType.Container, container, share > 0 ? 0m : container.Price, null)));

            return priced;
        }

        /// <summary>
        /// Prices the scan of a coupon that the coupon file holds for the ticket's customer: it activates
        /// the coupon as one item without a price, once per ticket. A barcode that is neither an item nor
        /// such a coupon is not found.
        /// </summary>
        private Priced PriceCoupon(TicketDTO ticket, ScanEntryDTO entry, ScanEntry scanEntry)
        {
            var coupon = StoreCoupon.Read(_storeData, ticket.MetaData.CustomerId).FirstOrDefault(known => known.Barcode == scanEntry.Barcode.BarcodeString);
            if (coupon == null)
                return new Priced(TicketResult.ItemNotFound, null);

            if (ticket.ScanEntries.Any(known => known.Id != entry.Id && known.Barcode == entry.Barcode))
                return new Priced(TicketResult.CouponAlreadyActivated, null);

            var priced = new Priced(TicketResult.Success, null);
            var storeItem = coupon.ToStoreItem(ticket.MetaData.Language);
            priced.Items.Add(TicketDtoMapper.CreateItemDto(CreateItem(scanEntry, ItemType.Regular, storeItem, storeItem.Price, null)));
            return priced;
        }

        /// <summary>
        /// Creates an item of a store item at a price; its deposit, if any, adds to what it costs.
        /// </summary>
        private static Item CreateItem(ScanEntry scanEntry, ItemType itemType, StoreItem storeItem, decimal unitPrice, Item deposit)
        {
            var attributes = new AttributeCollection();
            if (storeItem.AgeLimit > 0)
                attributes.SetValue("AgeRequired", storeItem.AgeLimit);

            var depositPrice = deposit?.Price.NetPrice ?? 0m;
            var price = new Price(unitPrice, depositPrice, unitPrice + depositPrice, 0m, 0m, 0m, 0, 0);
            return new Item(scanEntry, itemType, storeItem.Id, unitPrice, true, price, deposit,
                storeItem.ShortDescription, storeItem.LongDescription, storeItem.Department, attributes, storeItem.Barcode, new Promotion[0], new ActivatedPromotion[0]);
        }

        private StoreItem[] LoadItems(string storeId)
        {
            return _storeData.Read<StoreItem[]>(_storeData.GetStoreFile(storeId, "Items", ".json"));
        }

        private static TicketResponseDTO Response(TicketResult result, ScanEntryDTO entry, PackagingDTO[] packagings, AdditionalInformationDto information, TicketDTO ticket)
        {
            return new TicketResponseDTO
            {
                Result = TicketDtoMapper.CreateTicketResultDto(result, null).Result,
                ScanEntry = entry,
                AvaliablePackagings = packagings,
                Ticket = ticket,
                AdditionalInformation = information ?? new AdditionalInformationDto()
            };
        }

        private sealed class Trip
        {
            public TicketDTO Ticket;
            public ShoppingTripInfoDTO Info;
            public string Status = TripStarted;
            public string LastAction;
        }

        private sealed class Priced
        {
            public Priced(TicketResult result, AdditionalInformationDto information)
            {
                Result = result;
                Information = information;
            }

            public TicketResult Result;
            public AdditionalInformationDto Information;
            public PackagingDTO[] Packagings;
            public readonly List<ItemDTO> Items = new List<ItemDTO>();
        }
    }
}
