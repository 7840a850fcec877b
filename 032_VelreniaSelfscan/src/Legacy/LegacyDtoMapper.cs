/*
 * Converts ticket views and their display items into legacy selfscan DTO objects, and renders an
 * end-of-ticket record as an XML fragment string. A static constructor fills one shared Mapper
 * with a DateTime mapping and three enum-to-string tables, and every builder here that converts a
 * date or one of those enums goes through it. Ticket-view conversion builds scan records from an
 * uncompressed copy of the view: first one record per non-additional display item, then the
 * snapshot items of additional display items are appended onto a record chosen by RecordMatcher.
 * CreateLegacyTicket writes a header element, optional per-item elements in sort-key order, and a
 * trailer with totals and rates computed from the snapshot, then rewrites the finished text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Velrenia.DTO;
using Velrenia.Selfscan.View;
using LegacyDto = Selfscan.DTO;

namespace Velrenia.Selfscan.Legacy
{
    public static partial class LegacyDtoMapper
    {
        /// <summary>
        /// Assigned once in the static constructor and shared by every MapToDto call in this class;
        /// the entries added there are the only enum values this class registers for string
        /// conversion.
        /// </summary>
        private static readonly DtoMapper Mapper;

        /// <summary>
        /// Runs once before the first use of any member, so Mapper is fully configured before any
        /// builder runs.
        /// </summary>
        static LegacyDtoMapper()
        {
            Mapper = new DtoMapper();
            Mapper.RegisterDtoMapping<DateTime, string>(new DateTimeMapping());

            EnumDtoMapper<PackagingType> packagingTypes = new EnumDtoMapper<PackagingType>();
            // PackagingType.None and ItemReferenceType.None are registered with the same resource
            // string, and Container uses the same string that CreateSnapshotItemDto writes for
            // container items.
            packagingTypes.Add(PackagingType.None, ResourceStringDecoder.DecodeString(-1348427229));
            packagingTypes.Add(PackagingType.Multipack, ResourceStringDecoder.DecodeString(-1348427224));
            packagingTypes.Add(PackagingType.Container, ResourceStringDecoder.DecodeString(-1348427240));
            packagingTypes.Add(PackagingType.FullContainerItem, ResourceStringDecoder.DecodeString(-1348427256));
            Mapper.RegisterDtoMapping<PackagingType, string>(packagingTypes);

            EnumDtoMapper<ItemReferenceType> referenceTypes = new EnumDtoMapper<ItemReferenceType>();
            referenceTypes.Add(ItemReferenceType.None, ResourceStringDecoder.DecodeString(-1348427229));
            referenceTypes.Add(ItemReferenceType.Id, ResourceStringDecoder.DecodeString(-1348427168));
            // This resource string is also the fixed reference type written by
            // CreateItemDefinitionByReferenceDto, so by-reference definitions and mapped Identity
            // references use the same text.
            referenceTypes.Add(ItemReferenceType.Identity, ResourceStringDecoder.DecodeString(-1348427153));
            Mapper.RegisterDtoMapping<ItemReferenceType, string>(referenceTypes);

            EnumDtoMapper<ItemDescriptionType> descriptionTypes = new EnumDtoMapper<ItemDescriptionType>();
            descriptionTypes.Add(ItemDescriptionType.Default, ResourceStringDecoder.DecodeString(-1348427176));
            descriptionTypes.Add(ItemDescriptionType.Short, ResourceStringDecoder.DecodeString(-1348427111));
            descriptionTypes.Add(ItemDescriptionType.Long, ResourceStringDecoder.DecodeString(-1348427131));
            Mapper.RegisterDtoMapping<ItemDescriptionType, string>(descriptionTypes);
        }

        /// <summary>
        /// Reads customer, start time and price line from view.Ticket.Data.MetaData rather than
        /// view.MetaData. PriceLine stays null when the attribute is absent; CreateLegacyTicket
        /// reads the same attribute key for its trailer.
        /// </summary>
        public static LegacyDto.ShoppingTripDTO CreateShoppingTripDto(TicketView view)
        {
            TicketMetaData metaData = view.Ticket.Data.MetaData;
            return new LegacyDto.ShoppingTripDTO
            {
                CustomerId = metaData.CustomerId,
                Definitions = new List<LegacyDto.ItemDefinitionByReferenceDTO>(CreateItemDefinitionByReferenceDtos(view)).ToArray(),
                Id = view.Ticket.Data.Id,
                PriceLine = metaData.Attributes.GetValueOrDefault<string>(ResourceStringDecoder.DecodeString(-1348427190), null),
                Started = Mapper.MapToDto<DateTime, string>(metaData.Started)
            };
        }

        /// <summary>
        /// The reference always carries the Identity type string and the definition's own Identity,
        /// so it points back at the main item whose definition it wraps.
        /// </summary>
        private static LegacyDto.ItemDefinitionByReferenceDTO CreateItemDefinitionByReferenceDto(DisplayItem displayItem)
        {
            LegacyDto.ItemDefinitionDTO definition = CreateItemDefinitionDto(displayItem);
            return new LegacyDto.ItemDefinitionByReferenceDTO
            {
                Definition = definition,
                Reference = new LegacyDto.ItemReferenceDTO
                {
                    Type = ResourceStringDecoder.DecodeString(-1348427153),
                    Value = definition.Identity
                }
            };
        }

        /// <summary>
        /// Builds the main item's definition, attaches the additional items, and adds a single
        /// packaging only when the display item has a container item and the main scan entry's
        /// packaging type is not None; otherwise Packagings stays unset.
        /// </summary>
        private static LegacyDto.ItemDefinitionDTO CreateItemDefinitionDto(DisplayItem displayItem)
        {
            // Overload resolution picks the Item overload here, because MainItem is an Item and
            // not a DisplayItem.
            LegacyDto.ItemDefinitionDTO definition = CreateItemDefinitionDto(displayItem.MainItem);
            definition.AdditionalItems = new List<LegacyDto.ItemDefinitionDTO>(CreateAdditionalItemDefinitionDtos(displayItem)).ToArray();
            if (displayItem.ContainerItem != null && displayItem.MainItem.ScanEntry.Packaging.Type != PackagingType.None)
            {
                definition.Packagings = new LegacyDto.PackagingDTO[] { CreatePackagingDto(displayItem.MainItem.ScanEntry.Packaging) };
            }
            return definition;
        }

        /// <summary>
        /// Dereferences reference, so a null ContainerReference passed in by CreatePackagingDto
        /// fails with a NullReferenceException.
        /// </summary>
        private static LegacyDto.ItemReferenceDTO CreateItemReferenceDto(ItemReference reference)
        {
            return new LegacyDto.ItemReferenceDTO
            {
                Type = Mapper.MapToDto<ItemReferenceType, string>(reference.Type),
                Value = reference.Value
            };
        }

        private static LegacyDto.ItemDescriptionDTO CreateItemDescriptionDto(ItemDescription description)
        {
            return new LegacyDto.ItemDescriptionDTO
            {
                Type = Mapper.MapToDto<ItemDescriptionType, string>(description.Type),
                Language = description.Language,
                Description = description.Description
            };
        }

        /// <summary>
        /// Null and empty input both yield an empty array rather than null, so callers can iterate
        /// the result directly. Otherwise there is one DTO per description, in input order.
        /// </summary>
        public static LegacyDto.ItemDescriptionDTO[] CreateDescriptionDtos(ItemDescription[] descriptions)
        {
            if (descriptions == null || descriptions.Length == 0)
            {
                return new LegacyDto.ItemDescriptionDTO[0];
            }
            List<LegacyDto.ItemDescriptionDTO> result = new List<LegacyDto.ItemDescriptionDTO>();
            foreach (ItemDescription description in descriptions)
            {
                result.Add(CreateItemDescriptionDto(description));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Public, and also used by CreateScanRecordDto. Capacity is copied as-is, the type goes
        /// through the enum mapping, and the container descriptions go through
        /// CreateDescriptionDtos, so they are never null.
        /// </summary>
        public static LegacyDto.PackagingDTO CreatePackagingDto(Packaging packaging)
        {
            return new LegacyDto.PackagingDTO
            {
                Capacity = packaging.Capacity,
                Type = Mapper.MapToDto<PackagingType, string>(packaging.Type),
                ContainerReference = CreateItemReferenceDto(packaging.ContainerReference),
                ContainerDescriptions = CreateDescriptionDtos(packaging.ContainerDescriptions)
            };
        }

        /// <summary>
        /// GrossPrice comes from UnitPrice, not from Price.GrossPrice. A deposit item is converted
        /// by recursion, so a deposit that itself has a deposit nests one level deeper in
        /// DepositItems.
        /// </summary>
        private static LegacyDto.ItemDefinitionDTO CreateItemDefinitionDto(Item item)
        {
            List<LegacyDto.ItemDefinitionDTO> depositItems = new List<LegacyDto.ItemDefinitionDTO>();
            if (item.Deposit != null)
            {
                // Yields at most one deposit definition per item; without a deposit the array is
                // empty, not null.
                depositItems.Add(CreateItemDefinitionDto(item.Deposit));
            }
            return new LegacyDto.ItemDefinitionDTO
            {
                Attributes = new List<Velrenia.Selfscan.DTO.AttributeDTO>(CreateAttributeDtos(item)).ToArray(),
                Department = item.Department,
                DepositItems = depositItems.ToArray(),
                Descriptions = new List<LegacyDto.ItemDescriptionDTO>(CreateItemDescriptionDtos(item)).ToArray(),
                GrossPrice = item.UnitPrice,
                Id = item.ProductId,
                Identity = item.Identity,
                PriceModifiers = new List<LegacyDto.PriceModifierDTO>(CreatePriceModifierDtos(item)).ToArray()
            };
        }

        /// <summary>
        /// Same as the two-argument overload with multipack packagings left out of scan records
        /// that have no container item.
        /// </summary>
        public static LegacyDto.TicketViewDTO CreateTicketViewDto(TicketView view)
        {
            return CreateTicketViewDto(view, false);
        }

        public static LegacyDto.TicketViewDTO CreateTicketViewDto(TicketView view, bool includeAllPackagingsInScanRecord)
        {
            return new LegacyDto.TicketViewDTO
            {
                Language = view.MetaData.Language,
                Ticket = CreateSnapshotTicketDto(view, includeAllPackagingsInScanRecord)
            };
        }

        /// <summary>
        /// Scan records come from a new view over the same ticket with Compression.None, so their
        /// number follows that view's display items. Ticket promotions still come from the original
        /// view's snapshot.
        /// </summary>
        private static LegacyDto.SnapshotTicketDTO CreateSnapshotTicketDto(TicketView view, bool includeAllPackagings)
        {
            TicketView uncompressedView = new TicketView(view.Ticket, Compression.None);
            return new LegacyDto.SnapshotTicketDTO
            {
                ScanRecords = new List<LegacyDto.SnapshotRecordDTO>(CreateSnapshotRecordDtos(uncompressedView, includeAllPackagings)).ToArray(),
                TicketPromotions = new List<LegacyDto.SnapshotPromotionDTO>(CreateSnapshotPromotionDtos(view.Snapshot.TicketPromotions)).ToArray()
            };
        }

        /// <summary>
        /// Uses two passes so that every record exists before additional items are attached to one.
        /// Records keep display-item order. An additional display item with no matching record is
        /// dropped from the output.
        /// </summary>
        private static IEnumerable<LegacyDto.SnapshotRecordDTO> CreateSnapshotRecordDtos(TicketView view, bool includeAllPackagings)
        {
            List<LegacyDto.SnapshotRecordDTO> records = new List<LegacyDto.SnapshotRecordDTO>();
            foreach (DisplayItem displayItem in view.Snapshot.DisplayItems)
            {
                if (displayItem.MainItem.ItemType != ItemType.Additional)
                {
                    records.Add(CreateSnapshotRecordDto(view, displayItem, includeAllPackagings));
                }
            }

            foreach (DisplayItem displayItem in view.Snapshot.DisplayItems)
            {
                // A fresh matcher per display item; CurrentDisplayItem must be set before Find,
                // because MatchesRecord is the predicate Find calls on each record. Find returns
                // the first match or null.
                RecordMatcher matcher = new RecordMatcher();
                matcher.CurrentDisplayItem = displayItem;
                if (matcher.CurrentDisplayItem.MainItem.ItemType == ItemType.Additional)
                {
                    LegacyDto.SnapshotRecordDTO record = records.Find(matcher.MatchesRecord);
                    if (record != null)
                    {
                        // SnapshotItems is an array, so the items are copied into a list,
                        // extended, and the record's array is replaced.
                        List<LegacyDto.SnapshotItemDTO> snapshotItems = new List<LegacyDto.SnapshotItemDTO>(record.SnapshotItems);
                        snapshotItems.AddRange(CreateSnapshotItemDtos(matcher.CurrentDisplayItem));
                        record.SnapshotItems = snapshotItems.ToArray();
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// Copies only some fields from the scan record. Quantity is fixed at 1 on the snapshot
        /// record even though the scan record carries scanEntry.Quantity, which is discarded here.
        /// </summary>
        private static LegacyDto.SnapshotRecordDTO CreateSnapshotRecordDto(TicketView view, DisplayItem displayItem, bool includeAllPackagings)
        {
            ScanEntry scanEntry = displayItem.MainItem.ScanEntry;
            // Both regular and container items of the same scan entry are passed, so
            // CreateScanRecordDto can prefer the regular item's barcode.
            LegacyDto.ScanRecordDTO scanRecord = CreateScanRecordDto(scanEntry, view.Ticket.GetItems(scanEntry, ItemType.Regular), view.Ticket.GetItems(scanEntry, ItemType.Container), includeAllPackagings);
            return new LegacyDto.SnapshotRecordDTO
            {
                Id = scanRecord.Id,
                Packaging = scanRecord.Packaging,
                Quantity = 1,
                Scanned = scanRecord.Scanned,
                ScannedBarcode = scanRecord.ScannedBarcode,
                Source = scanRecord.Source,
                SnapshotItems = new List<LegacyDto.SnapshotItemDTO>(CreateSnapshotItemDtos(displayItem)).ToArray()
            };
        }

        /// <summary>
        /// Regular and any value without its own case share the default string; Container uses the
        /// same resource string as PackagingType.Container.
        /// </summary>
        private static LegacyDto.SnapshotItemDTO CreateSnapshotItemDto(Item item)
        {
            LegacyDto.SnapshotItemDTO snapshotItem = new LegacyDto.SnapshotItemDTO();
            switch (item.ItemType)
            {
                case ItemType.Additional:
                    snapshotItem.ItemType = ResourceStringDecoder.DecodeString(-1348426822);
                    break;
                case ItemType.Container:
                    snapshotItem.ItemType = ResourceStringDecoder.DecodeString(-1348427240);
                    break;
                case ItemType.ContainerDeposit:
                    snapshotItem.ItemType = ResourceStringDecoder.DecodeString(-1348426835);
                    break;
                case ItemType.Deposit:
                    snapshotItem.ItemType = ResourceStringDecoder.DecodeString(-1348426874);
                    break;
                case ItemType.Regular:
                default:
                    snapshotItem.ItemType = ResourceStringDecoder.DecodeString(-1348426764);
                    break;
            }
            snapshotItem.LongDescription = item.LongDescription;
            snapshotItem.Price = CreateSnapshotPriceDto(item);
            snapshotItem.ShortDescription = item.ShortDescription;
            return snapshotItem;
        }

        /// <summary>
        /// Copies each price component unchanged and converts the item's activated promotions with
        /// the same builder used for ticket promotions.
        /// </summary>
        private static LegacyDto.SnapshotPriceDTO CreateSnapshotPriceDto(Item item)
        {
            Price price = item.Price;
            return new LegacyDto.SnapshotPriceDTO
            {
                GrossPrice = price.GrossPrice,
                ItemDiscount = price.ItemDiscount,
                ItemPoints = price.ItemPoints,
                LiquidationDiscount = price.LiquidationDiscount,
                NetPrice = price.NetPrice,
                PromotionDiscount = price.PromotionDiscount,
                PromotionPoints = price.PromotionPoints,
                Promotions = new List<LegacyDto.SnapshotPromotionDTO>(CreateSnapshotPromotionDtos(item.ActivatedPromotions)).ToArray()
            };
        }

        /// <summary>
        /// Discount is written to both Discount and Value. ShowHint is true when the promotion
        /// lacks the attribute, and Type is always the same fixed string.
        /// </summary>
        private static LegacyDto.SnapshotPromotionDTO CreateSnapshotPromotionDto(string matchId, ActivatedPromotion activatedPromotion)
        {
            return new LegacyDto.SnapshotPromotionDTO
            {
                Description = activatedPromotion.Promotion.ShortDescription,
                DetailedDescription = activatedPromotion.Promotion.LongDescription,
                Discount = activatedPromotion.Discount,
                MatchId = matchId,
                Points = activatedPromotion.Points,
                PromotionId = activatedPromotion.Promotion.Id,
                ShowHint = activatedPromotion.Promotion.Attributes.GetValueOrDefault<bool>(ResourceStringDecoder.DecodeString(-1348426779), true),
                Type = ResourceStringDecoder.DecodeString(-1348427009),
                Value = activatedPromotion.Discount
            };
        }

        /// <summary>
        /// At most one container item and one regular item are used, because each loop breaks after
        /// its first pass. A container sets packaging plus a barcode whose original string and
        /// referrer are both the container identity; a later regular item replaces that barcode
        /// with the scanned string, its own identity and the entry attributes. With neither,
        /// ScannedBarcode stays null.
        /// </summary>
        private static LegacyDto.ScanRecordDTO CreateScanRecordDto(ScanEntry scanEntry, IEnumerable<Item> regularItems, IEnumerable<Item> containerItems, bool includeAllPackagings)
        {
            LegacyDto.ScanRecordDTO record = new LegacyDto.ScanRecordDTO();
            foreach (Item containerItem in containerItems)
            {
                record.Packaging = CreatePackagingDto(scanEntry.Packaging);
                record.ScannedBarcode = new LegacyDto.ItemBarcodeDTO
                {
                    OriginalString = containerItem.Identity,
                    Referrer = containerItem.Identity
                };
                break;
            }

            // Fallback for multipack entries: it applies only when the caller asked for all
            // packagings and no container item already set Packaging.
            if (includeAllPackagings && record.Packaging == null && scanEntry.Packaging.Type == PackagingType.Multipack)
            {
                record.Packaging = CreatePackagingDto(scanEntry.Packaging);
            }

            // These fields come from the scan entry itself, so they are filled even when both item
            // lists are empty.
            record.Id = scanEntry.Id;
            record.Quantity = scanEntry.Quantity;
            record.Scanned = Mapper.MapToDto<DateTime, string>(scanEntry.Timestamp);
            // Overwrites any barcode set in the container loop, so with both kinds present the
            // regular item wins.
            foreach (Item regularItem in regularItems)
            {
                record.ScannedBarcode = new LegacyDto.ItemBarcodeDTO
                {
                    OriginalString = scanEntry.Barcode.OriginalString,
                    Referrer = regularItem.Identity,
                    Attributes = CreateScanEntryAttributeDtos(scanEntry).ToArray()
                };
                break;
            }
            // Source is an empty string, never null, when the entry lacks the attribute.
            record.Source = scanEntry.Attributes.GetValueOrDefault<string>(ResourceStringDecoder.DecodeString(-1348426794), string.Empty);
            return record;
        }

        /// <summary>
        /// The flags control item elements (includeItems), the end-of-ticket type element
        /// (writeEOTType), prefix stripping and 13-digit zero padding of item codes, and whether
        /// the discount element counts only liquidation discount (directDiscountAsGrossPrice).
        /// </summary>
        public static string CreateLegacyTicket(LegacyDto.PosTicketDTO eot, TicketView view, bool includeItems, bool writeEOTType, bool stripGS1, bool padZeroes, bool directDiscountAsGrossPrice)
        {
            StringBuilder output = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            // Fragment conformance lets the header, item and trailer elements sit side by side
            // with no common root, and the XML declaration is omitted.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.OmitXmlDeclaration = true;
            XmlWriter writer = XmlWriter.Create(output, settings);

            DateTime started = view.MetaData.Started;
            // ParseExact with the invariant culture throws a FormatException when the timestamp
            // does not match the format. The same format is used for the start time in the header
            // and for item timestamps.
            DateTime ended = DateTime.ParseExact(eot.EndOfTicketTimestamp, ResourceStringDecoder.DecodeString(-1348426809), CultureInfo.InvariantCulture);

            double minutesSinceLastScan;
            // With no display items the value is 0. Otherwise it is measured from the last display
            // item in list order, not from the latest timestamp.
            if (view.Snapshot.DisplayItems.Count == 0)
            {
                minutesSinceLastScan = 0d;
            }
            else
            {
                DateTime lastScan = view.Snapshot.DisplayItems[view.Snapshot.DisplayItems.Count - 1].MainItem.ScanEntry.Timestamp;
                minutesSinceLastScan = (ended - lastScan).TotalMinutes;
            }

            int itemCount = 0;
            decimal totalAmount = 0m;
            // The HashSet removes duplicate group ids across all items. The documented HashSet
            // contract does not specify enumeration order, so the written list order is not
            // guaranteed to follow scan order.
            HashSet<int> groupIds = new HashSet<int>();
            int groupId = 0;
            foreach (DisplayItem displayItem in view.Snapshot.DisplayItems)
            {
                // Items of the display item and of its container item are counted together, so
                // container contents add to the totals.
                List<Item> items = new List<Item>(displayItem.Items.Count);
                items.AddRange(displayItem.Items);
                if (displayItem.ContainerItem != null)
                {
                    items.AddRange(displayItem.ContainerItem.Items);
                }
                foreach (Item item in items)
                {
                    if (item.Attributes.TryGetValue<int>(ResourceStringDecoder.DecodeString(-1348426950), out groupId))
                    {
                        groupIds.Add(groupId);
                    }
                    // An item counts only when both attributes are true or absent, since each
                    // defaults to true. Example: net 1.50 and promotion discount 0.30 add 1.80 to
                    // totalAmount and 1 to itemCount.
                    if (item.Attributes.GetValueOrDefault<bool>(ResourceStringDecoder.DecodeString(-1348426968), true) && item.Attributes.GetValueOrDefault<bool>(ResourceStringDecoder.DecodeString(-1348426984), true))
                    {
                        itemCount++;
                        totalAmount += item.Price.NetPrice + item.Price.PromotionDiscount;
                    }
                }
            }

            // Each id is followed by a semicolon, so ids 12 and 34 give "12;34;" and an empty set
            // gives an empty string.
            StringBuilder groupIdList = new StringBuilder();
            foreach (int id in groupIds)
            {
                groupIdList.Append(id);
                groupIdList.Append(';');
            }

            double durationMinutes = (ended - started).TotalMinutes;
            // One counter numbers the whole fragment: the header gets 0, the written items 1..n,
            // and the trailer n+1.
            int sequence = 0;

            writer.WriteStartElement(ResourceStringDecoder.DecodeString(-1348427000));
            // Formats with the current culture, unlike the invariant-culture timestamp written a
            // few lines below.
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426885), started.ToString(ResourceStringDecoder.DecodeString(-1348426912)));
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426921), eot.ScannerwallNumber);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426929), eot.TransactionNumber);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427609), (sequence++).ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427622), eot.TerminalId.ToString());
            // The store element is left out entirely when StoreId is null or empty.
            if (!string.IsNullOrEmpty(view.MetaData.StoreId))
            {
                writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427636), view.MetaData.StoreId);
            }
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427550), view.Ticket.Data.MetaData.Language);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427557), view.MetaData.CustomerId);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427571), view.MetaData.Started.ToString(ResourceStringDecoder.DecodeString(-1348426809), CultureInfo.InvariantCulture));
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427715), ResourceStringDecoder.DecodeString(-1348427755));
            // The same two resource strings act as the yes/no pair here, for assistance requested
            // and for multiple handsets in the trailer.
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427747), eot.PreventRescan ? ResourceStringDecoder.DecodeString(-1348427653) : ResourceStringDecoder.DecodeString(-1348427755));
            writer.WriteEndElement();

            if (includeItems)
            {
                // Sorts a copy so the snapshot list keeps its order. The insertion sort is stable,
                // so items with equal keys keep snapshot order, and items without a sort key go
                // last.
                List<DisplayItem> sortedItems = new List<DisplayItem>(view.Snapshot.DisplayItems);
                InsertionSort(sortedItems, new SortKeyComparer());
                foreach (DisplayItem displayItem in sortedItems)
                {
                    Item mainItem = displayItem.MainItem;
                    // Only the second of the two attributes used for the totals is checked here,
                    // so an item excluded only by the first still gets an element but is not in
                    // itemCount or the total.
                    if (mainItem.Attributes.GetValueOrDefault<bool>(ResourceStringDecoder.DecodeString(-1348426984), true))
                    {
                        // The decimal is cast to int, which truncates toward zero: net 2.00 plus
                        // promotion discount 0.49 gives 249, and 1.239 gives 123.
                        int netAmount = (int)((displayItem.Price.NetPrice + displayItem.Price.PromotionDiscount) * 100m);
                        // ItemType 0 uses the display item's barcode; any other type uses the main
                        // item's identity.
                        string code = displayItem.ItemType == 0 ? displayItem.Barcode : mainItem.Identity;
                        // Drops the first three characters when the code starts with the prefix.
                        // Stripping runs before padding, so a stripped code can still be padded.
                        if (stripGS1 && code.StartsWith(ResourceStringDecoder.DecodeString(-1348427677)))
                        {
                            code = code.Substring(3);
                        }
                        // Left-pads shorter codes with zeros to 13 characters: "12345678" becomes
                        // "0000012345678". Codes of 13 or more characters are unchanged.
                        if (padZeroes && code.Length < 13)
                        {
                            code = code.PadLeft(13, '0');
                        }

                        int grossAmount;
                        // The gross amount includes the deposit only when the attribute is true,
                        // and is 0 otherwise: 1.99 plus 0.25 deposit gives 224.
                        if (mainItem.Attributes.GetValueOrDefault<bool>(ResourceStringDecoder.DecodeString(-1348427671), false))
                        {
                            grossAmount = (int)((displayItem.Price.GrossPrice + displayItem.Price.Deposit) * 100m);
                        }
                        else
                        {
                            grossAmount = 0;
                        }

                        int discountAmount;
                        // With the flag set only the liquidation discount is written; otherwise
                        // item and liquidation discounts are summed, for example 0.20 plus 0.10
                        // gives 30.
                        if (directDiscountAsGrossPrice)
                        {
                            discountAmount = (int)(displayItem.Price.LiquidationDiscount * 100m);
                        }
                        else
                        {
                            discountAmount = (int)((displayItem.Price.ItemDiscount + displayItem.Price.LiquidationDiscount) * 100m);
                        }

                        writer.WriteStartElement(ResourceStringDecoder.DecodeString(-1348427701));
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427609), (sequence++).ToString());
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427340), code);
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427354), netAmount.ToString());
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427365), grossAmount.ToString());
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427571), displayItem.MainItem.ScanEntry.Timestamp.ToString(ResourceStringDecoder.DecodeString(-1348426809)));
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427380), string.Empty);
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427293), mainItem.ProductId);
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427282), mainItem.Department);
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427299), displayItem.ShortDescription);
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427469), discountAmount.ToString());
                        // Items without a group id attribute write 0.
                        writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427482), mainItem.Attributes.GetValueOrDefault<int>(ResourceStringDecoder.DecodeString(-1348426950), 0).ToString());
                        // Opens the promotions wrapper, which is closed after the loop even when
                        // it is empty; the next WriteEndElement closes the item element.
                        writer.WriteStartElement(ResourceStringDecoder.DecodeString(-1348427494));
                        foreach (ActivatedPromotion activatedPromotion in displayItem.ActivatedPromotions)
                        {
                            writer.WriteStartElement(ResourceStringDecoder.DecodeString(-1348427511));
                            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427299), activatedPromotion.Promotion.ShortDescription);
                            // The promotion discount is truncated to cents in the same way as the
                            // item amounts.
                            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427398), ((int)(activatedPromotion.Discount * 100m)).ToString());
                            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427413), activatedPromotion.Points.ToString());
                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }
            }

            // The trailer element is written whether or not items were included.
            writer.WriteStartElement(ResourceStringDecoder.DecodeString(-1348427434));
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427609), (sequence++).ToString());
            // Counts removed ticket entries from the ticket data, not display items.
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427455), view.Ticket.Data.RemovedEntries.Count.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426059), eot.PosNumber.ToString());
            if (writeEOTType)
            {
                writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426075), eot.EndOfTicketType.ToString());
            }
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426089), eot.ScanErrorCount.ToString());
            // The total is truncated to cents once and written under two element names.
            int totalCents = (int)(totalAmount * 100m);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426106), totalCents.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426014), totalCents.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426029), itemCount.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427571), eot.EndOfTicketTimestamp);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427482), groupIdList.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426038), ResourceStringDecoder.DecodeString(-1348426205));
            // The invariant culture keeps a period as the decimal separator whatever the machine
            // culture.
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426197), Convert.ToString(durationMinutes, CultureInfo.InvariantCulture));
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426233), eot.UnknownItemCount.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426119), eot.ScanMissCount.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348426148), Convert.ToString(minutesSinceLastScan, CultureInfo.InvariantCulture));
            // int divided by double is a floating-point division: 1200 cents over 8 minutes gives
            // 150.
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425822), Convert.ToString(totalCents / durationMinutes, CultureInfo.InvariantCulture));
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425825), Convert.ToString(view.Snapshot.DisplayItems.Count / durationMinutes, CultureInfo.InvariantCulture));
            // Subtracts the snapshot's points from the end-of-ticket points balance; the snapshot
            // points are also written on their own below.
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425729), (eot.PointsBalance - view.Snapshot.Points).ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425748), view.Snapshot.Points.ToString());
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425791), eot.EmployeeNumber);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425932), eot.AssistanceRequested ? ResourceStringDecoder.DecodeString(-1348427653) : ResourceStringDecoder.DecodeString(-1348427755));
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425954), eot.TerminalAddress);
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425971), string.Empty);
            // Both rescan elements are written only when a rescan is required; bool.ToString
            // writes "True" or "False".
            if (eot.RescanRequired)
            {
                writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425886), ResourceStringDecoder.DecodeString(-1348425897));
                writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425890), eot.FullRescan.ToString());
            }
            writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348425907), eot.MultipleHandsetsConfirmed ? ResourceStringDecoder.DecodeString(-1348427653) : ResourceStringDecoder.DecodeString(-1348427755));

            string priceLine = null;
            // The price line element is written only when the attribute exists and is non-empty,
            // and the attribute key also serves as the element name.
            if (view.MetaData.Attributes.TryGetValue<string>(ResourceStringDecoder.DecodeString(-1348427190), out priceLine) && !string.IsNullOrEmpty(priceLine))
            {
                writer.WriteElementString(ResourceStringDecoder.DecodeString(-1348427190), priceLine);
            }
            writer.WriteEndElement();
            // Closing flushes buffered output into the StringBuilder, which must happen before
            // output.ToString is read.
            writer.Close();

            // Applies two literal replacements, then a regular-expression replacement, to the
            // whole fragment text.
            return Regex.Replace(
                output.ToString()
                    .Replace(ResourceStringDecoder.DecodeString(-1348426597), ResourceStringDecoder.DecodeString(-1348426621))
                    .Replace(ResourceStringDecoder.DecodeString(-1348426610), ResourceStringDecoder.DecodeString(-1348426506)),
                ResourceStringDecoder.DecodeString(-1348426527),
                ResourceStringDecoder.DecodeString(-1348426537));
        }

        /// <summary>
        /// Stable in-place insertion sort: each element is swapped leftwards while its left
        /// neighbour compares greater. Keys [3,1,2] become [1,3,2] after the first pass and [1,2,3]
        /// after the second. Its cost grows with the square of the list length.
        /// </summary>
        private static void InsertionSort<T>(IList<T> list, IComparer<T> comparer)
        {
            for (int i = 1; i < list.Count; i++)
            {
                for (int j = i; j > 0; j--)
                {
                    T previous = list[j - 1];
                    T current = list[j];
                    if (comparer.Compare(previous, current) <= 0)
                    {
                        break;
                    }
                    list[j] = previous;
                    list[j - 1] = current;
                }
            }
        }

        private sealed partial class RecordMatcher
        {
            /// <summary>
            /// Set to the display item being placed before the matcher is passed to List.Find.
            /// </summary>
            public DisplayItem CurrentDisplayItem;
        }

        /// <summary>
        /// Orders display items by an integer attribute on the main item; items without it compare
        /// equal to one another and after any keyed item.
        /// </summary>
        private sealed class SortKeyComparer : IComparer<DisplayItem>
        {
            public int Compare(DisplayItem x, DisplayItem y)
            {
                return GetSortKey(x).CompareTo(GetSortKey(y));
            }

            private static int GetSortKey(DisplayItem displayItem)
            {
                int sortKey = 0;
                // A missing key maps to int.MaxValue, which pushes unkeyed items to the end of the
                // sorted list.
                if (!displayItem.MainItem.Attributes.TryGetValue<int>(ResourceStringDecoder.DecodeString(-1348427064), out sortKey))
                {
                    return int.MaxValue;
                }
                return sortKey;
            }
        }
    }
}
