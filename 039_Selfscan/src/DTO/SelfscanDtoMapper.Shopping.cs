/*
 * Converts between the self-scan domain objects (tickets, ticket views, shopping trips, item
 * definitions) and their DTO forms, and assembles POS ticket DTOs from trip information. A single
 * static DtoMapper is filled once in the static constructor with the nested mapping classes and
 * the enum-to-string tables, and almost every conversion below goes through it. Tickets are not
 * copied field by field when read back: each scan record is replayed through Ticket.Add, with a
 * retry as an unknown item when that fails. Ticket views also rebuild a WorkTicket from stored
 * prices and promotions, and fall back to a fresh calculation when the stored items no longer line
 * up with the replayed records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Velrenia.DTO;
using Velrenia.Selfscan.DTO;
using Velrenia.ShoppingTripInfo.DTO;
using Selfscan.Attributes;
using Selfscan.Barcodes;
using Selfscan.Items;
using Selfscan.Promotions;
using Selfscan.Settings;
using Selfscan.Tickets;
using Selfscan.Tickets.Calculation;
using Selfscan.Tickets.View;
using Selfscan.Trip;

namespace Selfscan.DTO
{
    /// <summary>
    /// Holds no state of its own beyond the shared mapper. The nested mapping classes receive a
    /// DtoMapper argument, but some static helpers and DeserializedPromotionMatch read the outer
    /// static field directly, so both paths reach the same registry.
    /// </summary>
    public static class SelfscanDtoMapper
    {
        /// <summary>
        /// Name of the trip end attribute that carries the POS address. CreateTripEndProperties
        /// adds it only when the transfer object has a non-empty PosAddress.
        /// </summary>
        private const string PosAddressAttributeName = "PosAddress";

        /// <summary>
        /// Registry of model/DTO type pairs. Every generic MapToModel/MapToDto call in this class
        /// resolves its converter here, so a pair that is not registered in the static constructor
        /// cannot be mapped.
        /// </summary>
        private static readonly DtoMapper mapper;

        /// <summary>
        /// Runs once, before any member of the class is first used, so every public method finds
        /// all mappings already registered.
        /// </summary>
        static SelfscanDtoMapper()
        {
            mapper = new DtoMapper();
            mapper = new DtoMapper();

            // Common (shorter than default property names)
            mapper.RegisterDtoMapping(new ItemDefinitionMapping());
            // Attribute collections become flat name/value arrays. Both the barcode and item
            // definition mappings depend on this registration.
            mapper.RegisterDtoMapping(new AttributeCollectionMapping());
            mapper.RegisterDtoMapping(new ItemDescriptionMapping());
            // Registers the DateTime/string pair used for Scanned, Started and Expires values
            // throughout this file.
            mapper.RegisterDtoMapping(new DateTimeMapping());
            mapper.RegisterDtoMapping(new PackagingMapping());
            mapper.RegisterDtoMapping(new ItemReferenceMapping());
            mapper.RegisterDtoMapping(new PriceModifierMapping());
            mapper.RegisterDtoMapping(new ItemBarcodeMapping());
            mapper.RegisterDtoMapping(new WorkPriceMapping());
            mapper.RegisterDtoMapping(new WorkPromotionMapping());

            // Shopping-mapping
            var itemDescriptionType = new EnumDtoMapper<ItemDescriptionType>(ItemDescriptionType.Default);
            // Each enum table pairs a value with its wire string. Changing a string here changes
            // the serialized format, so DTOs written earlier would no longer read back to the same
            // value.
            itemDescriptionType.Add(ItemDescriptionType.Default, "Default");
            itemDescriptionType.Add(ItemDescriptionType.Long, "Long");
            itemDescriptionType.Add(ItemDescriptionType.Short, "Short");
            mapper.RegisterDtoMapping(itemDescriptionType);

            // PackageType strings include Multipack, which the snapshot reader checks when it
            // retries a failed scan.
            var packageType = new EnumDtoMapper<PackageType>(PackageType.None);
            packageType.Add(PackageType.None, "None");
            packageType.Add(PackageType.Multipack, "Multipack");
            packageType.Add(PackageType.Container, "Container");
            packageType.Add(PackageType.FullContainerItem, "FullContainerItem");
            mapper.RegisterDtoMapping(packageType);

            // ItemReferenceType includes Identity, which the combined shopping trip reader uses to
            // key definitions by barcode referrer.
            var itemReferenceType = new EnumDtoMapper<ItemReferenceType>(ItemReferenceType.None);
            itemReferenceType.Add(ItemReferenceType.None, "None");
            itemReferenceType.Add(ItemReferenceType.Id, "Id");
            itemReferenceType.Add(ItemReferenceType.Identity, "Identity");
            mapper.RegisterDtoMapping(itemReferenceType);

            // Unlike the three tables above, this table and the next two are built without a value
            // passed to the constructor.
            var priceCategory = new EnumDtoMapper<PriceCategory>();
            priceCategory.Add(PriceCategory.Item, "Item");
            priceCategory.Add(PriceCategory.Liquidation, "Liquidation");
            priceCategory.Add(PriceCategory.Promotion, "Promotion");
            mapper.RegisterDtoMapping(priceCategory);

            // PriceType is shared by price modifiers and by promotion match types in the snapshot
            // promotion mapping.
            var priceType = new EnumDtoMapper<PriceType>();
            priceType.Add(PriceType.None, "None");
            priceType.Add(PriceType.GrossPrice, "GrossPrice");
            priceType.Add(PriceType.MonetaryPriceReduction, "MonetaryPriceReduction");
            priceType.Add(PriceType.PercentagePriceReduction, "PercentagePriceReduction");
            priceType.Add(PriceType.PriceReplacement, "PriceReplacement");
            priceType.Add(PriceType.Points, "Points");
            mapper.RegisterDtoMapping(priceType);

            // ItemType strings are compared against the types of replayed individual items when
            // snapshots are validated, and they also drive the switch in
            // ExtractDefinitionDataFromItem.
            var itemType = new EnumDtoMapper<ItemType>();
            itemType.Add(ItemType.AdditionalItem, "AdditionalItem");
            itemType.Add(ItemType.Container, "Container");
            itemType.Add(ItemType.ContainerDeposit, "ContainerDeposit");
            itemType.Add(ItemType.ItemDeposit, "ItemDeposit");
            itemType.Add(ItemType.MainItem, "MainItem");
            mapper.RegisterDtoMapping(itemType);

        }

        #region Mapping for itemDefinition, imported from sales

        /// <summary>
        /// Thin wrapper that hands the call to the registered ItemDefinitionMapping.
        /// </summary>
        public static ItemDefinition MapToModel(ItemDefinitionDTO dto)
        {
            return mapper.MapToModel<ItemDefinition, ItemDefinitionDTO>(dto);
        }

        /// <summary>
        /// Thin wrapper; nested additional and deposit definitions are mapped recursively by
        /// ItemDefinitionMapping.
        /// </summary>
        public static ItemDefinitionDTO MapToDto(ItemDefinition model)
        {
            return mapper.MapToDto<ItemDefinition, ItemDefinitionDTO>(model);
        }

        #endregion

        #region Mapping for itemReference, from where it is needed

        /// <summary>
        /// ItemReference.None becomes null through ItemReferenceMapping. CreateItemDefinitions uses
        /// this method for dictionary keys.
        /// </summary>
        public static ItemReferenceDTO MapToDto(ItemReference itemReference)
        {
            return mapper.MapToDto<ItemReference, ItemReferenceDTO>(itemReference);
        }

        #endregion


        /// <summary>
        /// Rebuilds a ticket by replaying every scan record through Ticket.Add in DTO order, so the
        /// ticket logic derives its items again instead of reading stored ones. When
        /// addUnknownItemOnError is set, a rejected scan is retried once as an unknown item with no
        /// packaging. Any record that still fails aborts the whole ticket.
        /// </summary>
        public static Ticket MapToModel(TicketDTO dto, ShoppingTrip trip, TicketSettings settings, bool addUnknownItemOnError)
        {
            var result = new Ticket(trip, settings);

            // A null ScanRecords array yields an empty ticket. This matches MapToDto, which leaves
            // ScanRecords unset for an empty ticket.
            if (dto.ScanRecords != null)
                foreach (var record in dto.ScanRecords)
                {
                    var scanned = mapper.MapToModel<DateTime, string>(record.Scanned);
                    var scannedBarCode = mapper.MapToModel<ItemBarcode, ItemBarcodeDTO>(record.ScannedBarcode);
                    var packaging = mapper.MapToModel<Packaging, PackagingDTO>(record.Packaging);
                    // The record Id that MapToDto wrote from record.Guid is handed back to Add
                    // together with the parsed scan time, barcode, packaging and quantity.
                    var response = result.Add(record.Id, scanned, scannedBarCode, packaging, record.Quantity);

                    // The retry forces the barcode's Type to Unknown and drops the packaging to
                    // None, the simplest form Add can accept. Unlike the snapshot reader, this
                    // path keeps Unknown on the barcode afterwards.
                    if (addUnknownItemOnError && response.Result != AddToTicketResult.Success)
                    {
                        scannedBarCode.SetValue("Type", ItemConstructionType.Unknown);
                        response = result.Add(record.Id, scanned, scannedBarCode, Packaging.None, record.Quantity);
                    }

                    // Reached when the first Add failed and no retry was allowed, or when the
                    // retry failed too. The message carries the record Id and the
                    // AddToTicketResult.
                    if (response.Result != AddToTicketResult.Success)
                        throw new ApplicationException("Error deserializing Ticket: Error deserializing ScanRecord '" + record.Id + "': " + response.Result);

                    // Source is not an argument of Add, so it is copied onto the record that Add
                    // reports as affected.
                    response.AffectedRecord.Source = record.Source;
                }

            return result;
        }

        /// <summary>
        /// An empty ticket returns a DTO whose ScanRecords is left unset. Otherwise the array is
        /// sized to Count and filled in enumeration order, so reading it back replays the scans in
        /// the same order.
        /// </summary>
        public static TicketDTO MapToDto(Ticket model)
        {
            var result = new TicketDTO();
            if (model.Count == 0)
                return result;

            // The index relies on enumerating the ticket yielding exactly Count records; the array
            // was sized from the same Count.
            var i = 0;
            var records = new ScanRecordDTO[model.Count];
            foreach (var record in model)
            {
                var item = new ScanRecordDTO();

                item.Id = record.Guid.ToString();
                item.Packaging = mapper.MapToDto<Packaging, PackagingDTO>(record.Packaging);
                item.Quantity = record.Quantity;
                item.Scanned = mapper.MapToDto<DateTime, string>(record.Scanned);
                item.ScannedBarcode = mapper.MapToDto<ItemBarcode, ItemBarcodeDTO>(record.ScannedBarcode);
                item.Source = record.Source;

                records[i++] = item;
            }
            result.ScanRecords = records;
            return result;
        }


        #region Ticket view

        /// <summary>
        /// Rebuilds the main ticket and, when present, the comparison ticket with the DTO's
        /// language, and gets a WorkTicket for each through the out parameter. Both work tickets
        /// are then handed to CreateSnapshot. When there is no comparison ticket, both comparison
        /// values stay null.
        /// </summary>
        public static TicketView MapToModel(TicketViewDTO dto, ShoppingTrip trip, TicketCompression compression, TicketSettings settings, bool addUnknownItemOnError)
        {
            WorkTicket workTicket;
            var ticket = MapToModel(dto.Ticket, trip, settings, dto.Language, addUnknownItemOnError, out workTicket);

            Ticket comparisonTicket;
            WorkTicket comparisonWorkTicket;
            if (dto.ComparisonTicket == null)
            {
                comparisonTicket = null;
                comparisonWorkTicket = null;
            }
            else
            {
                // Receives the same settings object as the main ticket. If the main ticket cleared
                // MapPreviousPromotionItems, this ticket will not map previous promotion items.
                comparisonTicket = MapToModel(dto.ComparisonTicket, trip, settings, dto.Language, addUnknownItemOnError, out comparisonWorkTicket);
            }

            var result = new TicketView(ticket, comparisonTicket, compression, dto.Language);
            result.CreateSnapshot(workTicket, comparisonWorkTicket);

            return result;
        }

        /// <summary>
        /// One CalculationContext, built from the main ticket's trip and settings, serves both
        /// tickets and is disposed once both are serialized. The comparison ticket is therefore
        /// calculated with the main ticket's trip and settings.
        /// </summary>
        public static TicketViewDTO MapToDto(TicketView model)
        {
            var result = new TicketViewDTO();
            var ticket = model.Ticket;
            var comparisonTicket = model.ComparisonTicket;
            

            using (var context = new CalculationContext(ticket.ShoppingTrip, ticket.Settings))
            {
                result.Ticket = MapToDto(ticket, context, model.Language);
                if (comparisonTicket != null)
                    result.ComparisonTicket = MapToDto(comparisonTicket, context, model.Language);
                
            }


            result.Language = model.Language;
            return result;
        }

        /// <summary>
        /// Replays the scans much like the plain ticket reader and remembers the stored snapshot
        /// items for each resulting record. It then rebuilds WorkItems from the stored prices and
        /// descriptions. If any record's stored item count or item types disagree with what the
        /// replay produced, the stored snapshot is dropped and a fresh work ticket is calculated
        /// instead. The out parameter is assigned on every return path.
        /// </summary>
        private static Ticket MapToModel(SnapshotTicketDTO dto, ShoppingTrip trip, TicketSettings settings, string language, bool addUnknownItemOnError, out WorkTicket workTicket)
        {
            // An EOT ticket is created when ExecuteEotPackagingValidation is set. The same flag
            // decides below whether a Multipack packaging survives the retry.
            var result = settings.ExecuteEotPackagingValidation ? Ticket.CreateEotTicket(trip, settings) : new Ticket(trip, settings);
            // Keyed by the ScanRecord instance that Add returns. Because the indexer is used, a
            // record reported twice keeps the snapshot items of the later DTO record.
            var itemScannedTranslation = new Dictionary<ScanRecord, SnapshotItemDTO[]>();

            if (dto.ScanRecords != null)
                foreach (var record in dto.ScanRecords)
                {
                    var scanned = mapper.MapToModel<DateTime, string>(record.Scanned);
                    var scannedBarCode = mapper.MapToModel<ItemBarcode, ItemBarcodeDTO>(record.ScannedBarcode);
                    var packaging = mapper.MapToModel<Packaging, PackagingDTO>(record.Packaging);
                    var response = result.Add(record.Id, scanned, scannedBarCode, packaging, record.Quantity);

                    //If the item scan failed, and addUnknownItemOnError is true, we tries to resume the scan flow with the simplest form of packaging - packaging.none.
                    if (addUnknownItemOnError && response.Result != AddToTicketResult.Success)
                    {
                        // Records whether the barcode was already Unknown before the retry forces
                        // it, so the restore step below does not undo a genuinely unknown type.
                        bool originalBarcodeTypeWasUnknow = false;
                        // hadBarcodeType is false when the barcode carries no Type value at all;
                        // the restore step then clears Type instead of setting it.
                        bool hadBarcodeType = scannedBarCode.TryGetValue("Type", out ItemConstructionType barcodeType);
                        if (hadBarcodeType && barcodeType == ItemConstructionType.Unknown)
                        {
                            originalBarcodeTypeWasUnknow = true;
                        }

                        scannedBarCode.SetValue("Type", ItemConstructionType.Unknown);
                        // For example, with EOT validation on and a Multipack packaging the retry
                        // keeps the Multipack. A Container packaging, or any packaging with EOT
                        // validation off, is retried as None.
                        Packaging packaging2 = Packaging.None;
                        if(settings.ExecuteEotPackagingValidation && packaging.Type.Equals(PackageType.Multipack))
                        {
                            packaging2 = packaging;
                        }

                        response = result.Add(record.Id, scanned, scannedBarCode, packaging2, record.Quantity);

                        // Restore the original barcode type unless unknown items are marked with an attribute.
                        if (!settings.MarkUnknownItemWithAttribute && !originalBarcodeTypeWasUnknow && response.AffectedRecord!= null)
                        {
                            // Runs only when unknown items are not marked by attribute, the type
                            // was not already Unknown, and the retry produced a record. The
                            // record's barcode then gets its original Type back, or has Type
                            // removed if it had none.
                            if (hadBarcodeType)
                                response.AffectedRecord.ScannedBarcode.SetValue("Type", barcodeType);
                            else
                                response.AffectedRecord.ScannedBarcode.ClearValue("Type");
                        }
                    }

                    // Throws for a failed first attempt with no retry allowed, and for a failed
                    // retry.
                    if (response.Result != AddToTicketResult.Success)
                        throw new ApplicationException("Error deserializing Ticket: Error deserializing ScanRecord '" + record.Id + "': " + response.Result);

                    var scanRecord = response.AffectedRecord;

                    scanRecord.Source = record.Source;

                    // These stored items are later paired index by index with the record's
                    // individual items.
                    itemScannedTranslation[scanRecord] = record.SnapshotItems;
                }

            // Runs after all records are added, so the whole ticket is present. Clearing the flag
            // on the passed-in settings object means later calls that share the same instance skip
            // this step.
            if (settings.MapPreviousPromotionItems)
            {
                result.MapPreviousPromotionItems();
                settings.MapPreviousPromotionItems = false;
            }

            // Collects WorkItems across all records. On the fallback paths below it is discarded,
            // even if earlier records were already added to it.
            var items = new List<WorkItem>();

            foreach (var entry in itemScannedTranslation)
            {
                var record = entry.Key;
                var dtos = entry.Value;

                //Validates that the numbers of Items(main and extra) and descriptions correlates
                var recordItems = new List<IndividualItem>(Ticket.GetIndividualItems(record));
                // Example: a record that yields a main item and a deposit (2 individual items) but
                // has 3 stored snapshot items. The snapshot no longer fits, so a work ticket is
                // calculated freshly in a new context and the ticket is returned at once.
                if (recordItems.Count != dtos.Length)
                {
                    using (var context = new CalculationContext(trip, settings))
                    {
                        workTicket = result.CreateWorkTicketCoop(context, language);
                        return result;
                    }
                }

                // Position j of the stored items is matched with position j of the individual
                // items, so both sequences must come in the same order.
                for (var j = 0; j < recordItems.Count; j++)
                {
                    var itemDto = dtos[j];
                    //Validates that the main and the extra items types are the same

                    if (mapper.MapToModel<ItemType, string>(itemDto.ItemType) != recordItems[j].Type)
                    {
                        // A type mismatch at any position triggers the same fresh calculation as a
                        // count mismatch.
                        using (var context = new CalculationContext(trip, settings))
                        {
                            workTicket = result.CreateWorkTicketCoop(context, language);
                            return result;
                        }
                    }

                    // The stored price is reused rather than recalculated. Each WorkItem is given
                    // DateTime.MinValue as its date argument.
                    var price = mapper.MapToModel<WorkPrice, SnapshotPriceDTO>(itemDto.Price);
                    items.Add(new WorkItem(recordItems[j], itemDto.ShortDescription, itemDto.LongDescription, price, DateTime.MinValue));
                }
            }

            // Ticket-level promotions come straight from the DTO; on this path nothing is
            // recalculated.
            var ticketPromotions = new List<WorkPromotion>(mapper.MapToModel<WorkPromotion, SnapshotPromotionDTO>(dto.TicketPromotions, true));

            // Built only from stored data, and reached only when every record passed both checks.
            workTicket = WorkTicket.Create(items, ticketPromotions);
            return result;
        }

        /// <summary>
        /// Calculates the ticket's work ticket in the given context and language, groups its items
        /// by their ScanRecord, and then writes one record DTO per ticket record with that group
        /// attached. Ticket-level promotions from the same work ticket go into the result.
        /// </summary>
        private static SnapshotTicketDTO MapToDto(Ticket model, CalculationContext context, string language)
        {
            var workTicket = model.CreateWorkTicketCoop(context, language);
            var itemsFromWorkItems = new Dictionary<ScanRecord, List<SnapshotItemDTO>>();
            foreach (var workItem in workTicket.Items)
            {
                List<SnapshotItemDTO> dtos;
                // Items are appended in work ticket order, so each record's snapshot list follows
                // that order. The reader compares it position by position against
                // Ticket.GetIndividualItems.
                if (!itemsFromWorkItems.TryGetValue(workItem.ScanRecord, out dtos))
                {
                    dtos = new List<SnapshotItemDTO>(1);
                    itemsFromWorkItems[workItem.ScanRecord] = dtos;
                }

                var dto = MapToDto(workItem);
                dtos.Add(dto);
            }

            var records = new List<SnapshotRecordDTO>(model.Count);
            foreach (var record in model)
            {
                var recordDto = new SnapshotRecordDTO();

                List<SnapshotItemDTO> dtos;
                // A record without work items gets an empty array. On reading, that passes only if
                // GetIndividualItems also yields no items for it; otherwise the reader falls back
                // to a fresh calculation.
                if (!itemsFromWorkItems.TryGetValue(record, out dtos))
                    dtos = new List<SnapshotItemDTO>(0);

                recordDto.Id = record.Guid.ToString();
                recordDto.Packaging = mapper.MapToDto<Packaging, PackagingDTO>(record.Packaging);
                recordDto.Quantity = record.Quantity;
                recordDto.Scanned = mapper.MapToDto<DateTime, string>(record.Scanned);
                recordDto.ScannedBarcode = mapper.MapToDto<ItemBarcode, ItemBarcodeDTO>(record.ScannedBarcode);
                // Id, packaging, quantity, scan time, barcode and Source are written the same way
                // as in the plain TicketDTO, so the snapshot reader can replay them through Add.
                recordDto.SnapshotItems = dtos.ToArray();

                recordDto.Source = record.Source;

                records.Add(recordDto);
            }

            // Converts the work ticket's promotions to an array before mapping them.
            var ticketPromotions = mapper.MapToDto<WorkPromotion, SnapshotPromotionDTO>(workTicket.TicketPromotions.ToArray(), true);
            var result = new SnapshotTicketDTO()
            {
                ScanRecords = records.ToArray(),
                TicketPromotions = ticketPromotions
            };

            return result;
        }

        /// <summary>
        /// Flattens one WorkItem into its type string, both descriptions and its price. The type
        /// string is what the reader checks against the replayed item.
        /// </summary>
        private static SnapshotItemDTO MapToDto(WorkItem model)
        {
            var result = new SnapshotItemDTO()
            {
                ItemType = mapper.MapToDto<ItemType, string>(model.ItemType),
                LongDescription = model.LongDescription,
                Price = mapper.MapToDto<WorkPrice, SnapshotPriceDTO>(model.Price),
                ShortDescription = model.ShortDescription
            };

            return result;
        }

        #endregion

        #region Shopping trip

        /// <summary>
        /// Parses the start time through the DateTime mapping and creates the trip. Definitions are
        /// then added by reference; a null array adds none, and a repeated reference keeps the
        /// later definition.
        /// </summary>
        public static ShoppingTrip MapToModel(ShoppingTripDTO dto, Store store)
        {
            var started = mapper.MapToModel<DateTime, string>(dto.Started);

            var result = new ShoppingTrip(dto.Id, store, dto.CustomerId, dto.PriceLine, started);
            if (dto.Definitions != null)
                foreach (var itemDefinition in dto.Definitions)
                {
                    var reference = mapper.MapToModel<ItemReference, ItemReferenceDTO>(itemDefinition.Reference);
                    var definition = mapper.MapToModel<ItemDefinition, ItemDefinitionDTO>(itemDefinition.Definition);
                    result.Definitions[reference] = definition;
                }
            return result;
        }

        /// <summary>
        /// Builds the trip from its DTO, then makes sure every scan record of the view's main
        /// ticket has a definition keyed by its barcode referrer. Missing definitions are
        /// reconstructed from the snapshot record and the matching ticket item. The comparison
        /// ticket is not consulted.
        /// </summary>
        public static ShoppingTrip MapToModel(ShoppingTripDTO shoppingTripDto, TicketViewDTO ticketViewDto, Velrenia.Selfscan.DTO.TicketDTO ticketDto,
            Store store)
        {
            var shoppingTrip = MapToModel(shoppingTripDto, store);


            if (ticketViewDto.Ticket.ScanRecords != null)
            {
                foreach (var record in ticketViewDto.Ticket.ScanRecords)
                {
                    // Builds an Identity reference from the referrer on the barcode DTO, the same
                    // value that MapToModel(SnapshotRecordDTO ...) stores as the definition's
                    // Identity.
                    var reference = new ItemReference(ItemReferenceType.Identity, record.ScannedBarcode.Referrer);
                    // Existing definitions are left untouched; only references missing from the
                    // trip get a reconstructed definition.
                    if (!shoppingTrip.Definitions.ContainsKey(reference))
                    {
                        // Matches on ScanEntryId equal to the snapshot record Id and takes the
                        // first hit. With no match the whole mapping throws.
                        var item = ticketDto.Items.FirstOrDefault(x => x.ScanEntryId == record.Id);
                        if (item == null)
                            throw new ApplicationException($"Item with ScanEntryId {record.Id} not found");

                        var definition = MapToModel(record, ticketViewDto.Language, item.Attributes, item.ProductId, item.Department);
                        shoppingTrip.Definitions[reference] = definition;
                    }
                }
            }

            return shoppingTrip;
        }

        /// <summary>
        /// Reconstructs an item definition from stored ticket data. Id and department come from the
        /// ticket item, the only packaging is the one the record used, and Identity is the barcode
        /// referrer. Price, descriptions and attributes, plus additional and deposit definitions,
        /// come from the snapshot items according to their type.
        /// </summary>
        public static ItemDefinition MapToModel(SnapshotRecordDTO record, string language, Velrenia.Selfscan.DTO.AttributeDTO[] attributes, string productId, string department)
        {
            var result = new ItemDefinition();

            result.Id = productId;
            result.Department = department;


            var packaging = mapper.MapToModel<Packaging, PackagingDTO>(record.Packaging);
            // Only the packaging recorded for this scan is known, so the definition gets a
            // one-element array.
            result.Packagings = new[] { packaging };

            var barcode = mapper.MapToModel<ItemBarcode, ItemBarcodeDTO>(record.ScannedBarcode);
            result.Identity = barcode.Referrer;

            var additionalItemDefinitions = new List<ItemDefinition>();
            var depositItemDefinitions = new List<ItemDefinition>();

            // Each snapshot item is routed by its type; additional items and deposits go into
            // separate lists that become arrays afterwards.
            foreach (var snapShotItem in record.SnapshotItems)
            {
                ExtractDefinitionDataFromItem(snapShotItem, language, result, additionalItemDefinitions, depositItemDefinitions, attributes);
            }

            result.AdditionalItems = additionalItemDefinitions.ToArray();
            result.DepositItems = depositItemDefinitions.ToArray();

            return result;
        }

        /// <summary>
        /// Main and container items write into the outer definition. If several are present, the
        /// last one's price and descriptions win, and the attributes are added again for each.
        /// Additional items and deposits each become their own small definition. ItemType values
        /// outside these cases are skipped.
        /// </summary>
        private static void ExtractDefinitionDataFromItem(SnapshotItemDTO item, string language, ItemDefinition definition, List<ItemDefinition> additionalItems, List<ItemDefinition> deposits, Velrenia.Selfscan.DTO.AttributeDTO[] attributes)
        {
            var itemType = mapper.MapToModel<ItemType, string>(item.ItemType);
            switch (itemType)
            {
                case ItemType.MainItem:
                case ItemType.Container:
                    definition.GrossPrice = item.Price.GrossPrice;
                    definition.Descriptions = BuildItemDescriptionArray(language, item);
                    SetAttributeInformation(definition.Attributes, attributes);
                    break;

                case ItemType.AdditionalItem:
                    var additionalDefinition = new ItemDefinition();
                    additionalDefinition.Descriptions = BuildItemDescriptionArray(language, item);
                    additionalDefinition.GrossPrice = item.Price.GrossPrice;

                    additionalItems.Add(additionalDefinition);

                    break;

                case ItemType.ItemDeposit:
                case ItemType.ContainerDeposit:
                    var depositDefinition = new ItemDefinition();
                    depositDefinition.Descriptions = BuildItemDescriptionArray(language, item);
                    depositDefinition.GrossPrice = item.Price.GrossPrice;

                    deposits.Add(depositDefinition);

                    break;
            }
        }

        /// <summary>
        /// A null array leaves the collection unchanged. Otherwise each name/value pair goes in
        /// through AddValue, one call per DTO entry.
        /// </summary>
        private static void SetAttributeInformation(AttributeCollection attributeCollection, Velrenia.Selfscan.DTO.AttributeDTO[] attributes)
        {
            if (attributes != null)
            {
                foreach (var attribute in attributes)
                {
                    attributeCollection.AddValue(attribute.Name, attribute.Value);
                }
            }
        }

        /// <summary>
        /// All three descriptions use the same language. The Default entry reuses the short text,
        /// so a snapshot item yields Short, Long and Default, where Default equals Short.
        /// </summary>
        private static ItemDescription[] BuildItemDescriptionArray(string language, SnapshotItemDTO item)
        {
            return (new ItemDescription[] {
                new ItemDescription(ItemDescriptionType.Short, language, item.ShortDescription),
                new ItemDescription(ItemDescriptionType.Long, language, item.LongDescription),
                new ItemDescription(ItemDescriptionType.Default, language, item.ShortDescription)
            });
        }

        /// <summary>
        /// An empty Definitions dictionary is written as null rather than an empty array.
        /// MapToModel treats null as having no definitions, so both read back as an empty
        /// dictionary.
        /// </summary>
        public static ShoppingTripDTO MapToDto(ShoppingTrip model)
        {
            var result = new ShoppingTripDTO();
            result.CustomerId = model.CustomerId;
            result.Id = model.Id;
            result.PriceLine = model.PriceLine;
            result.Started = mapper.MapToDto<DateTime, string>(model.Started);

            if (model.Definitions.Count == 0)
                result.Definitions = null;
            else
            {
                var list = new List<ItemDefinitionByReferenceDTO>(model.Definitions.Count);
                foreach (var pair in model.Definitions)
                {
                    var dto = new ItemDefinitionByReferenceDTO();
                    dto.Reference = mapper.MapToDto<ItemReference, ItemReferenceDTO>(pair.Key);
                    dto.Definition = mapper.MapToDto<ItemDefinition, ItemDefinitionDTO>(pair.Value);
                    list.Add(dto);
                }
                result.Definitions = list.ToArray();
            }
            return result;
        }
        #endregion

        #region ShoppingTripInfo mapping region 

        /// <summary>
        /// Copies the three trip flags and builds the start and end property blocks from the
        /// transfer object. ItemDefinitions starts as an empty list.
        /// </summary>
        public static ShoppingTripInfoDTO MapShoppingTripInfoDto(TransferTripObject tripTransferObject)
        {
            return new ShoppingTripInfoDTO()
            {
                QueueBusting = tripTransferObject.QueueBusting,
                AssistanceRequested = tripTransferObject.AssistanceRequested,
                MultipleHandsetsConfirmed = tripTransferObject.MultipleHandsetsConfirmed,
                ItemDefinitions = new List<ItemDefinitionByReferenceDTO>(),
                TripStartProperties = CreateTripStartProperties(tripTransferObject),
                TripEndProperties = CreateTripEndProperties(tripTransferObject)
            };
        }

        /// <summary>
        /// Replaces RescanProperties on the DTO passed in and returns that same instance. Any null
        /// argument is stored as 0 or false.
        /// </summary>
        public static ShoppingTripInfoDTO MapToDto(ShoppingTripInfoDTO existingShoppingTripInfoDTO, int? rescanReason, int? rescanPercentage, int? rescanPercentageAmount, int? rescanMinimalCount, int? rescanMinimalAmount, int? rescanMaximalCount, int? rescanMaximalAmount, bool? rescanSkipAllowed, bool? rescanAbortAllowed)
        {
            existingShoppingTripInfoDTO.RescanProperties = CreateRescanProperties(rescanReason, rescanPercentage, rescanPercentageAmount,
                                                                                  rescanMinimalCount, rescanMinimalAmount, rescanMaximalCount, rescanMaximalAmount, rescanSkipAllowed, rescanAbortAllowed);

            return existingShoppingTripInfoDTO;
        }

        /// <summary>
        /// The actual assembly happens in BuildPosTicketDTO.
        /// </summary>
        public static PosTicketDTO MapToDto(ShoppingTripInfoDTO shoppingTripInfoDTO, TicketViewDTO ticketViewDTO, string ticketId)
        {
            var result = new PosTicketDTO();
            return BuildPosTicketDTO(shoppingTripInfoDTO, ticketViewDTO, ticketId);
        }

        /// <summary>
        /// Assembles the POS ticket from trip info, the ticket view and the ticket id. Start and
        /// end properties are both required, and missing either one throws. The rescan flags are
        /// first copied from the end properties and then overridden when RescanProperties is
        /// present.
        /// </summary>
        private static PosTicketDTO BuildPosTicketDTO(ShoppingTripInfoDTO shoppingTripInfoDTO, TicketViewDTO ticketViewDTO, string ticketId)
        {
            var tripCommandResultDTO = new PosTicketDTO()
            {
                ShoppingTrip = new ShoppingTripDTO(),
                AssistanceRequested = shoppingTripInfoDTO.AssistanceRequested,
                MultipleHandsetsConfirmed = shoppingTripInfoDTO.MultipleHandsetsConfirmed,
                QueueBusting = shoppingTripInfoDTO.QueueBusting,
                Ticket = ticketViewDTO,
                TicketId = ticketId
            };

            // A null ItemDefinitions list becomes an empty array, so the nested trip DTO always
            // has a Definitions array.
            tripCommandResultDTO.ShoppingTrip.Definitions = shoppingTripInfoDTO.ItemDefinitions?.ToArray() ?? new ItemDefinitionByReferenceDTO[0];

            if (shoppingTripInfoDTO.TripStartProperties != null)
            {
                tripCommandResultDTO.ShoppingTripInfoId = shoppingTripInfoDTO.TripStartProperties.Id;
                // A null employee number, terminal address or price line becomes an empty string;
                // the other start values are copied as they are.
                tripCommandResultDTO.EmployeeNumber = shoppingTripInfoDTO.TripStartProperties.EmployeeNumber ?? string.Empty;
                tripCommandResultDTO.Origin = shoppingTripInfoDTO.TripStartProperties.Origin;
                tripCommandResultDTO.ScannerwallNumber = shoppingTripInfoDTO.TripStartProperties.ScannerwallId;
                tripCommandResultDTO.StoreNumber = shoppingTripInfoDTO.TripStartProperties.StoreId;
                tripCommandResultDTO.TerminalAddress = shoppingTripInfoDTO.TripStartProperties.TerminalAddress ?? string.Empty;
                tripCommandResultDTO.TerminalId = shoppingTripInfoDTO.TripStartProperties.TerminalId;
                tripCommandResultDTO.TransactionNumber = shoppingTripInfoDTO.TripStartProperties.TransactionNumber;
                tripCommandResultDTO.ShoppingTrip.Id = shoppingTripInfoDTO.TripStartProperties.Id;
                tripCommandResultDTO.ShoppingTrip.CustomerId = shoppingTripInfoDTO.TripStartProperties.CustomerId;
                tripCommandResultDTO.ShoppingTrip.PriceLine = shoppingTripInfoDTO.TripStartProperties.PriceLine ?? string.Empty;
                // Started receives the start timestamp string as CreateTripStartProperties
                // formatted it, with no parsing in between.
                tripCommandResultDTO.ShoppingTrip.Started = shoppingTripInfoDTO.TripStartProperties.Timestamp;
                tripCommandResultDTO.TransactionLabel = shoppingTripInfoDTO.TripStartProperties.TransactionLabel;
            }
            else
            {
                throw new ApplicationException("Error in mapping the PosTicketDTO, TripStartProperties cannot be empty. TicketId: '" + ticketId);
            }

            if (shoppingTripInfoDTO.TripEndProperties != null)
            {
                tripCommandResultDTO.EndOfTicketTimestamp = shoppingTripInfoDTO.TripEndProperties.Timestamp;
                tripCommandResultDTO.EndOfTicketType = shoppingTripInfoDTO.TripEndProperties.EndOfTicketType;
                tripCommandResultDTO.PointsBalance = shoppingTripInfoDTO.TripEndProperties.PointsBalance;
                tripCommandResultDTO.PosNumber = shoppingTripInfoDTO.TripEndProperties.PosNumber;
                tripCommandResultDTO.PreventRescan = shoppingTripInfoDTO.TripEndProperties.PreventRescan;
                tripCommandResultDTO.RemovedItemCount = shoppingTripInfoDTO.TripEndProperties.RemovedItemCount;
                tripCommandResultDTO.ScanErrorCount = shoppingTripInfoDTO.TripEndProperties.ScanErrorCount;
                tripCommandResultDTO.ScanMissCount = shoppingTripInfoDTO.TripEndProperties.ScanMissCount; ;
                tripCommandResultDTO.UnknownItemCount = shoppingTripInfoDTO.TripEndProperties.UnknownItemCount;

                tripCommandResultDTO.RescanRequired = shoppingTripInfoDTO.TripEndProperties.RescanRequired;
                tripCommandResultDTO.FullRescan = shoppingTripInfoDTO.TripEndProperties.FullRescan;
            }
            else
            {
                throw new ApplicationException("Error in mapping the PosTicketDTO, TripEndProperties cannot be empty. TicketId: '" + ticketId);
            }

            // Without rescan properties, an empty set is attached to the incoming DTO, which
            // changes the caller's object. The rescan flags then keep the values taken from the
            // end properties.
            if (shoppingTripInfoDTO.RescanProperties == null)
            {
                shoppingTripInfoDTO.RescanProperties = new ShoppingTripRescanPropertiesDTO();

                if (shoppingTripInfoDTO.TripEndProperties.RescanRequired)
                {
                    tripCommandResultDTO.RescanRequired = shoppingTripInfoDTO.TripEndProperties.RescanRequired;
                    tripCommandResultDTO.FullRescan = shoppingTripInfoDTO.TripEndProperties.FullRescan;
                }
            }
            else
            {
                // Example: RescanType.Full gives FullRescan true and RescanRequired true, None
                // gives both false, and any other type gives RescanRequired true with FullRescan
                // false.
                tripCommandResultDTO.FullRescan = shoppingTripInfoDTO.RescanProperties.RescanType == RescanType.Full;
                tripCommandResultDTO.RescanRequired = shoppingTripInfoDTO.RescanProperties.RescanType != RescanType.None;
            }

            return tripCommandResultDTO;
        }

        /// <summary>
        /// Each nullable argument falls back to 0 for the counts, amounts, percentages and reason,
        /// and to false for the two permission flags.
        /// </summary>
        private static ShoppingTripRescanPropertiesDTO CreateRescanProperties(int? rescanReason, int? rescanPercentage, int? rescanPercentageAmount, int? rescanMinimalCount,
                                                                              int? rescanMinimalAmount, int? rescanMaximalCount, int? rescanMaximalAmount, bool? rescanSkipAllowed, bool? rescanAbortAllowed)
        {
            return new ShoppingTripRescanPropertiesDTO()
            {
                RescanReason = rescanReason == null ? 0 : rescanReason.Value,
                RescanPercentage = rescanPercentage == null ? 0 : rescanPercentage.Value,
                RescanPercentageAmount = rescanPercentageAmount == null ? 0 : rescanPercentageAmount.Value,
                RescanMinimalAmount = rescanMinimalAmount == null ? 0 : rescanMinimalAmount.Value,
                RescanMaximalAmount = rescanMaximalAmount == null ? 0 : rescanMaximalAmount.Value,
                RescanMinimalCount = rescanMinimalCount == null ? 0 : rescanMinimalCount.Value,
                RescanMaximalCount = rescanMaximalCount == null ? 0 : rescanMaximalCount.Value,
                RescanSkipAllowed = rescanSkipAllowed == null ? false : rescanSkipAllowed.Value,
                RescanAbortAllowed = rescanAbortAllowed == null ? false : rescanAbortAllowed.Value
            };
        }

        /// <summary>
        /// The trip id goes through the DTO constructor; the other start values are copied one to
        /// one. Started is formatted as yyyyMMddHHmmss, a fixed 14-digit form on a 24-hour clock.
        /// </summary>
        private static ShoppingTripStartPropertiesDTO CreateTripStartProperties(TransferTripObject tripTransferObject)
        {
            return new ShoppingTripStartPropertiesDTO(tripTransferObject.Id)
            {
                CustomerId = tripTransferObject.CustomerId,
                CustomerLanguage = tripTransferObject.Language,
                EmployeeNumber = tripTransferObject.EmployeeNumber,
                Origin = tripTransferObject.Origin,
                PriceLine = tripTransferObject.PriceLine,
                ScannerwallId = tripTransferObject.ScannerWallNumber,
                StoreId = tripTransferObject.StoreNumber,
                TerminalAddress = tripTransferObject.TerminalAddress,
                TerminalId = tripTransferObject.TerminalId,
                TicketId = tripTransferObject.TicketId,
                Timestamp = tripTransferObject.Started.ToString(@"yyyyMMddHHmmss"),
                TransactionNumber = tripTransferObject.TransactionNumber
            };
        }

        /// <summary>
        /// Copies the end-of-ticket values, including payment, receipt and rescan flags. The end
        /// timestamp uses the same 14-digit format as the start timestamp.
        /// </summary>
        private static ShoppingTripEndPropertiesDTO CreateTripEndProperties(TransferTripObject tripTransferObject)
        {
            var result = new ShoppingTripEndPropertiesDTO()
            {
                EndOfTicketType = tripTransferObject.EotType,
                PointsBalance = tripTransferObject.PointsBalance,
                PosNumber = tripTransferObject.PosNumber,
                PreventRescan = tripTransferObject.PreventRescan,
                RemovedItemCount = tripTransferObject.RemovedItemCount,
                ScanErrorCount = tripTransferObject.ScanErrorCount,
                ScanMissCount = tripTransferObject.ScanMissCount,
                Timestamp = tripTransferObject.EndOfTicketTimestamp.ToString(@"yyyyMMddHHmmss"),
                UnknownItemCount = tripTransferObject.UnknownItemCount,
                PaymentType = tripTransferObject.PaymentType,
                PaymentData = tripTransferObject.PaymentData,
                DigitalReceipt = tripTransferObject.DigitalReceipt,
                PrintReceipt = tripTransferObject.PrintReceipt,
                RescanRequired = tripTransferObject.RescanRequired,
                FullRescan = tripTransferObject.FullRescan
            };

            // Attributes is always a list, possibly empty. The POS address is added only when it
            // is neither null nor empty.
            result.Attributes = new List<AttributeDTO>();
            if (!string.IsNullOrEmpty(tripTransferObject.PosAddress))
            {
                result.Attributes.Add(new AttributeDTO() { Name = PosAddressAttributeName, Value = tripTransferObject.PosAddress });
            }

            return result;
        }

        /// <summary>
        /// A null dictionary gives an empty list. Each entry goes through the public MapToDto
        /// wrappers, so a key equal to ItemReference.None ends up as a null Reference.
        /// </summary>
        public static List<ItemDefinitionByReferenceDTO> CreateItemDefinitions(IDictionary<ItemReference, ItemDefinition> definitions)
        {
            var itemDefinitions = new List<ItemDefinitionByReferenceDTO>();
            if (definitions != null)
            {
                foreach (var item in definitions)
                {
                    var itemDefinitionByReference = new ItemDefinitionByReferenceDTO();
                    itemDefinitionByReference.Reference = MapToDto(item.Key);
                    itemDefinitionByReference.Definition = MapToDto(item.Value);
                    itemDefinitions.Add(itemDefinitionByReference);
                }
            }

            return itemDefinitions;
        }

        #endregion

        #region Mapper classes

        #region Common mapping classes

        /// <summary>
        /// Each name in the collection can hold several values, and every value becomes its own DTO
        /// entry. For example, name A with values 1 and 2 becomes two entries, A=1 and A=2. Reading
        /// back groups them again through AddValue. A null or empty collection is written as null,
        /// and a null array reads back as an empty collection.
        /// </summary>
        private sealed class AttributeCollectionMapping : IDtoMapping<AttributeCollection, AttributeDTO[]>
        {
            public AttributeDTO[] MapToDto(AttributeCollection model, DtoMapper mapper)
            {
                if (model == null || model.Count == 0)
                    return null;

                var list = new List<AttributeDTO>(model.Count);

                foreach (var pair in model)
                {
                    foreach (var value in pair.Value)
                    {
                        list.Add(new AttributeDTO() { Name = pair.Key, Value = value });
                    }
                }
                return list.ToArray();
            }

            public AttributeCollection MapToModel(AttributeDTO[] dto, DtoMapper mapper)
            {
                var result = new AttributeCollection();
                if (dto != null)
                    foreach (var attributeDto in dto)
                    {
                        result.AddValue(attributeDto.Name, attributeDto.Value);
                    }
                return result;
            }
        }

        /// <summary>
        /// The barcode itself is handed to the mapper as its AttributeCollection, so its own
        /// attributes are what gets written. Reading back rebuilds the barcode from the unescaped
        /// scan string, the referrer and those attributes.
        /// </summary>
        private sealed class ItemBarcodeMapping : IDtoMapping<ItemBarcode, ItemBarcodeDTO>
        {
            public ItemBarcodeDTO MapToDto(ItemBarcode model, DtoMapper mapper)
            {
                return new ItemBarcodeDTO()
                {
                    OriginalString = EscapeBarcodeString(model.ScanData.OriginalString),
                    Referrer = model.Referrer,
                    Attributes = mapper.MapToDto<AttributeCollection, AttributeDTO[]>(model)
                };
            }

            public ItemBarcode MapToModel(ItemBarcodeDTO dto, DtoMapper mapper)
            {
                var attributes = mapper.MapToModel<AttributeCollection, AttributeDTO[]>(dto.Attributes);
                return new ItemBarcode(UnescapeBarcodeString(dto.OriginalString), dto.Referrer, attributes);
            }

            /// <summary>
            /// The control character 0x1D becomes a visible symbol, and % becomes %25. For example,
            /// A%B followed by 0x1D and C is written as A%25B, then the symbol, then C.
            /// </summary>
            private static string EscapeBarcodeString(string str)
            {
                str = str.Replace("\x1d", "␝");
                str = str.Replace("%", "%25");
                return str;
            }

            /// <summary>
            /// Uri.UnescapeDataString decodes every %XX sequence, not only %25, and only then is
            /// the symbol turned back into 0x1D. This order reverses the escaping above, so the
            /// earlier example reads back to its original string.
            /// </summary>
            private static string UnescapeBarcodeString(string str)
            {
                str = Uri.UnescapeDataString(str);
                str = str.Replace("␝", "\x1d");
                return str;
            }
        }

        /// <summary>
        /// Maps every field and sends nested additional and deposit definitions back through the
        /// same registered mapping, so nesting is handled recursively.
        /// </summary>
        private sealed class ItemDefinitionMapping : IDtoMapping<ItemDefinition, ItemDefinitionDTO>
        {
            public ItemDefinitionDTO MapToDto(ItemDefinition model, DtoMapper mapper)
            {
                return new ItemDefinitionDTO()
                {
                    AdditionalItems = mapper.MapToDto<ItemDefinition, ItemDefinitionDTO>(model.AdditionalItems, true),
                    Attributes = mapper.MapToDto<AttributeCollection, AttributeDTO[]>(model.Attributes),
                    Department = model.Department,
                    DepositItems = mapper.MapToDto<ItemDefinition, ItemDefinitionDTO>(model.DepositItems, true),
                    Descriptions = mapper.MapToDto<ItemDescription, ItemDescriptionDTO>(model.Descriptions, true),
                    Expires = mapper.MapToDto<DateTime, string>(model.Expires),
                    GrossPrice = model.GrossPrice,
                    Id = model.Id,
                    Identity = model.Identity,
                    Packagings = mapper.MapToDto<Packaging, PackagingDTO>(model.Packagings, true),
                    PriceModifiers = mapper.MapToDto<PriceModifier, PriceModifierDTO>(model.PriceModifiers, true),
                    SoftlinkAll = mapper.MapToDto<ItemReference, ItemReferenceDTO>(model.SoftlinkAll, true),
                    SoftlinkChoice = mapper.MapToDto<ItemReference, ItemReferenceDTO>(model.SoftlinkChoice, true),
                };
            }

            public ItemDefinition MapToModel(ItemDefinitionDTO dto, DtoMapper mapper)
            {
                var result = new ItemDefinition();
                result.AdditionalItems = mapper.MapToModel<ItemDefinition, ItemDefinitionDTO>(dto.AdditionalItems, true);
                result.Attributes = mapper.MapToModel<AttributeCollection, AttributeDTO[]>(dto.Attributes);
                result.Department = dto.Department;
                result.DepositItems = mapper.MapToModel<ItemDefinition, ItemDefinitionDTO>(dto.DepositItems, true);
                result.Descriptions = mapper.MapToModel<ItemDescription, ItemDescriptionDTO>(dto.Descriptions, true);
                // Any exception while parsing Expires is swallowed, and a fixed fallback string is
                // parsed through the same DateTime mapping instead.
                try
                {
                    result.Expires = mapper.MapToModel<DateTime, string>(dto.Expires);
                }
                catch
                {
                    result.Expires = mapper.MapToModel<DateTime, string>("99991231235959");
                }

                result.GrossPrice = dto.GrossPrice;
                result.Id = dto.Id;
                result.Identity = dto.Identity;
                result.Packagings = mapper.MapToModel<Packaging, PackagingDTO>(dto.Packagings, true);
                result.PriceModifiers = mapper.MapToModel<PriceModifier, PriceModifierDTO>(dto.PriceModifiers, true);
                result.SoftlinkAll = mapper.MapToModel<ItemReference, ItemReferenceDTO>(dto.SoftlinkAll, true);
                result.SoftlinkChoice = mapper.MapToModel<ItemReference, ItemReferenceDTO>(dto.SoftlinkChoice, true);
                return result;
            }
        }

        /// <summary>
        /// The type travels as its registered string and is parsed back through the
        /// ItemDescriptionType table.
        /// </summary>
        private sealed class ItemDescriptionMapping : IDtoMapping<ItemDescription, ItemDescriptionDTO>
        {
            public ItemDescriptionDTO MapToDto(ItemDescription model, DtoMapper mapper)
            {
                return new ItemDescriptionDTO()
                {
                    Description = model.Description,
                    Language = model.Language,
                    Type = mapper.MapToDto<ItemDescriptionType, string>(model.Type)
                };
            }

            public ItemDescription MapToModel(ItemDescriptionDTO dto, DtoMapper mapper)
            {
                var type = mapper.MapToModel<ItemDescriptionType, string>(dto.Type);
                return new ItemDescription(type, dto.Language, dto.Description);
            }
        }

        /// <summary>
        /// ItemReference.None and null are treated as the same value in both directions.
        /// </summary>
        private sealed class ItemReferenceMapping : IDtoMapping<ItemReference, ItemReferenceDTO>
        {
            public ItemReferenceDTO MapToDto(ItemReference model, DtoMapper mapper)
            {
                if (model == ItemReference.None)
                    return null;

                return new ItemReferenceDTO()
                {
                    Type = mapper.MapToDto<ItemReferenceType, string>(model.Type),
                    Value = model.Value
                };
            }

            public ItemReference MapToModel(ItemReferenceDTO dto, DtoMapper mapper)
            {
                if (dto == null)
                    return ItemReference.None;

                return new ItemReference(mapper.MapToModel<ItemReferenceType, string>(dto.Type), dto.Value);
            }
        }

        /// <summary>
        /// Packaging.None is written as null and null is read back as Packaging.None. Container
        /// descriptions are mapped by the static helpers below.
        /// </summary>
        private sealed class PackagingMapping : IDtoMapping<Packaging, PackagingDTO>
        {
            public PackagingDTO MapToDto(Packaging model, DtoMapper mapper)
            {
                if (model == Packaging.None)
                    return null;

                return new PackagingDTO()
                {
                    Capacity = model.Capacity,
                    ContainerReference = mapper.MapToDto<ItemReference, ItemReferenceDTO>(model.ContainerReference),
                    Type = mapper.MapToDto<PackageType, string>(model.Type),
                    ContainerDescriptions = CreateDescriptionDtos(model.ContainerDescriptions)
                };
            }

            /// <summary>
            /// Uses the outer static mapper rather than a passed-in one. A null or empty input
            /// gives an empty array, so the DTO never carries null container descriptions.
            /// </summary>
            public static ItemDescriptionDTO[] CreateDescriptionDtos(ItemDescription[] descriptions)
            {
                if (descriptions == null || descriptions.Length == 0)
                    return new ItemDescriptionDTO[0];

                var descriptionDtoList = new List<ItemDescriptionDTO>();

                foreach (var description in descriptions)
                {
                    descriptionDtoList.Add(mapper.MapToDto<ItemDescription, ItemDescriptionDTO>(description));
                }

                return descriptionDtoList.ToArray();
            }

            /// <summary>
            /// Mirrors CreateDescriptionDtos: null or empty input gives an empty array, and each
            /// entry is mapped through the outer static mapper.
            /// </summary>
            public static ItemDescription[] CreateDescriptions(ItemDescriptionDTO[] descriptions)
            {
                if (descriptions == null || descriptions.Length == 0)
                    return new ItemDescription[0];

                var descriptionDtoList = new List<ItemDescription>();

                foreach (var descriptionDto in descriptions)
                {
                    descriptionDtoList.Add(mapper.MapToModel<ItemDescription, ItemDescriptionDTO>(descriptionDto));
                }

                return descriptionDtoList.ToArray();
            }


            public Packaging MapToModel(PackagingDTO dto, DtoMapper mapper)
            {
                if (dto == null)
                    return Packaging.None;

                var type = mapper.MapToModel<PackageType, string>(dto.Type);
                var reference = mapper.MapToModel<ItemReference, ItemReferenceDTO>(dto.ContainerReference);

                return new Packaging(type, dto.Capacity, reference, CreateDescriptions(dto.ContainerDescriptions));
            }
        }

        /// <summary>
        /// Category and type travel as their registered strings. The DTO's PricePriority is
        /// nullable, and a missing value is read back as 99.
        /// </summary>
        private sealed class PriceModifierMapping : IDtoMapping<PriceModifier, PriceModifierDTO>
        {
            public PriceModifierDTO MapToDto(PriceModifier model, DtoMapper mapper)
            {
                return new PriceModifierDTO()
                {
                    Category = mapper.MapToDto<PriceCategory, string>(model.Category),
                    Type = mapper.MapToDto<PriceType, string>(model.Type),
                    Value = model.Value,
                    PricePriority = model.PricePriority
                };
            }

            public PriceModifier MapToModel(PriceModifierDTO dto, DtoMapper mapper)
            {
                var category = mapper.MapToModel<PriceCategory, string>(dto.Category);
                var type = mapper.MapToModel<PriceType, string>(dto.Type);
                var pricePriority = dto.PricePriority.HasValue ? dto.PricePriority.Value : 99;
                return new PriceModifier(category, type, dto.Value, pricePriority);
            }
        }
        #endregion

        #region Shopping mapping

        #region Mapper classes for ticket

        /// <summary>
        /// Copies the price amounts and points and maps the attached promotions as an array.
        /// Reading back wraps the promotions in a list for the WorkPrice constructor.
        /// </summary>
        private sealed class WorkPriceMapping : IDtoMapping<WorkPrice, SnapshotPriceDTO>
        {
            public SnapshotPriceDTO MapToDto(WorkPrice model, DtoMapper mapper)
            {
                return new SnapshotPriceDTO()
                {
                    GrossPrice = model.GrossPrice,
                    ItemDiscount = model.ItemDiscount,
                    ItemPoints = model.ItemPoints,
                    LiquidationDiscount = model.LiquidationDiscount,
                    NetPrice = model.NetPrice,
                    PromotionDiscount = model.PromotionDiscount,
                    PromotionPoints = model.PromotionPoints,
                    Promotions = mapper.MapToDto<WorkPromotion, SnapshotPromotionDTO>(model.Promotions.ToArray(), true)
                };
            }

            public WorkPrice MapToModel(SnapshotPriceDTO dto, DtoMapper mapper)
            {
                var promotions = new List<WorkPromotion>(mapper.MapToModel<WorkPromotion, SnapshotPromotionDTO>(dto.Promotions, true));
                return new WorkPrice(dto.GrossPrice, dto.NetPrice, dto.ItemDiscount, dto.LiquidationDiscount, dto.PromotionDiscount, dto.ItemPoints, dto.PromotionPoints, promotions);
            }
        }

        /// <summary>
        /// Flattens the promotion, its match and the applied discount and points into one DTO.
        /// Reading back rebuilds a match and promotion that carry only what the DTO stored.
        /// </summary>
        private sealed class WorkPromotionMapping : IDtoMapping<WorkPromotion, SnapshotPromotionDTO>
        {
            public SnapshotPromotionDTO MapToDto(WorkPromotion model, DtoMapper mapper)
            {
                return new SnapshotPromotionDTO()
                {
                    Description = model.Promotion.Description,
                    DetailedDescription = model.Promotion.DetailedDescription,
                    Discount = model.Discount,
                    MatchId = model.Match.MatchId,
                    Points = model.Points,
                    Type = mapper.MapToDto<PriceType, string>(model.Match.Type),
                    PromotionId = model.Promotion.PromotionId,
                    ShowHint = model.Promotion.ShowHint,
                    Value = model.Match.Value,
                };
            }

            public WorkPromotion MapToModel(SnapshotPromotionDTO dto, DtoMapper mapper)
            {
                return new WorkPromotion(new DeserializedPromotionMatch(dto), dto.Discount, dto.Points);
            }
        }

        /// <summary>
        /// A promotion match rebuilt from DTO data alone. Its type is parsed through the outer
        /// static mapper, and Expires is always DateTime.MinValue because the DTO stores no expiry.
        /// </summary>
        private sealed class DeserializedPromotionMatch : IPromotionMatch
        {
            public DeserializedPromotionMatch(SnapshotPromotionDTO dto)
            {
                Promotion = new DeserializedPromotion(dto);
                MatchId = dto.MatchId;
                Type = mapper.MapToModel<PriceType, string>(dto.Type);
                Value = dto.Value;

                Expires = DateTime.MinValue;
            }

            public IPromotion Promotion { get; private set; }

            public string MatchId { get; private set; }

            public PriceType Type { get; private set; }

            public decimal Value { get; private set; }

            public DateTime Expires { get; private set; }
        }

        /// <summary>
        /// A promotion rebuilt from its DTO, carrying an empty attribute collection.
        /// </summary>
        private sealed class DeserializedPromotion : IPromotion
        {
            public DeserializedPromotion(SnapshotPromotionDTO dto)
            {
                PromotionId = dto.PromotionId;
                Description = dto.Description;
                DetailedDescription = dto.DetailedDescription;
                ShowHint = dto.ShowHint;

                Attributes = new AttributeCollection();
            }

            public string PromotionId { get; private set; }

            public string Description { get; private set; }

            public string DetailedDescription { get; private set; }

            public bool ShowHint { get; private set; }

            public AttributeCollection Attributes { get; private set; }

            /// <summary>
            /// Two promotions are equal when their PromotionIds match ordinally, so the comparison
            /// is case-sensitive and ignores descriptions and hints.
            /// </summary>
            public bool Equals(IPromotion other)
            {
                return PromotionId.Equals(other.PromotionId, StringComparison.Ordinal);
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
