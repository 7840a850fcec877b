/*
 * Turns a POS ticket DTO and a ticket view into legacy ticket text: a Header element, one Position
 * element per sent item and a Footer element, written as an XML fragment with no single root. The
 * normal ticket runs ExtractData for timestamps, totals and age limits, then writes the header,
 * the items and the footer in that order. A running position number is passed into each writer and
 * returned from it. The rescan overload does the same work inline against a comparison view, adds
 * rescan markers and can skip unused coupons. Both ticket paths finish with the same quote
 * escaping and empty-tag expansion; the file also builds short rename-ticket data and counts
 * missing soft-linked products.
 */
namespace Selfscan.Tickets.Serialization.XML
{
    using Selfscan.DTO;
    using Selfscan.Items;
    using Selfscan.Tickets.View;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;

    /// <summary>
    /// All members are static, so the class holds no state between calls; every shared value
    /// travels through parameters, out and ref arguments, and return values.
    /// </summary>
    public sealed class LegacyTicketCreator
    {
        /// <summary>
        /// Builds the elements by appending literal tags and values to a StringBuilder instead of
        /// using an XmlWriter. EOTType is placed between PosNumber and CardNumber only when
        /// writeEOTType is true; the other four elements are always written, in this order.
        /// </summary>
        public static string CreateLegacyRenameTicketData(PosTicketDTO dto, bool writeEOTType)
        {
            StringBuilder renameTicketBuilder = new StringBuilder();

            renameTicketBuilder.Append("<PosNumber>");
            renameTicketBuilder.Append(dto.PosNumber.ToString());
            renameTicketBuilder.Append("</PosNumber>");

            if (writeEOTType)
            {
                renameTicketBuilder.Append("<EOTType>");
                renameTicketBuilder.Append(dto.EndOfTicketType.ToString());
                renameTicketBuilder.Append("</EOTType>");
            }

            renameTicketBuilder.Append("<CardNumber>");
            renameTicketBuilder.Append(dto.ShoppingTrip.CustomerId);
            renameTicketBuilder.Append("</CardNumber>");
            renameTicketBuilder.Append("<TransActionNumber>");
            renameTicketBuilder.Append(dto.TransactionNumber);
            renameTicketBuilder.Append("</TransActionNumber>");
            renameTicketBuilder.Append("<StoreNumber>");
            renameTicketBuilder.Append(dto.StoreNumber);
            renameTicketBuilder.Append("</StoreNumber>");

            return renameTicketBuilder.ToString();
        }

        public static string CreateLegacyTicket(PosTicketDTO dto, TicketView view, bool includeItems, bool writeEOTType, bool stripGS1, bool padZeroes, bool directDiscountAsGrossPrice)
        {
            // Passes false for useSelfscannerSubtotalInTicket, so the footer total is taken from
            // the summed rescannable amounts rather than from the snapshot's net total.
            return CreateLegacyTicket(dto, view, includeItems, writeEOTType, stripGS1, padZeroes, directDiscountAsGrossPrice, false);
        }

        public static string CreateLegacyTicket(PosTicketDTO dto, TicketView view, bool includeItems, bool writeEOTType, bool stripGS1, bool padZeroes, bool directDiscountAsGrossPrice, bool useSelfscannerSubtotalInTicket)
        {
            StringBuilder ticketBuilder = new StringBuilder();

            // Fragment conformance lets the writer emit Header, several Position elements and
            // Footer side by side at the top level, which Document conformance would reject as
            // more than one root.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                OmitXmlDeclaration = true
            };

            XmlWriter writer = XmlWriter.Create(ticketBuilder, settings);

            DateTime started;
            double minutesBetweenLastItemAndEndOfTicket;
            int rescannableItemCount, maxScannedItemsInMultipacks;
            decimal rescannableAmount;
            StringBuilder ageRequirementsBuilder;
            double durationMinutes;

            // Every statistic the footer needs is computed here, before anything is written,
            // because the footer comes after the items but depends on all records.
            ExtractData(dto, view, out started, out minutesBetweenLastItemAndEndOfTicket, out rescannableItemCount, out rescannableAmount, out maxScannedItemsInMultipacks, out ageRequirementsBuilder, out durationMinutes);

            // The counter is threaded through the three writers. With three items the header gets
            // 0, the items get 1, 2 and 3, and the footer gets 4.
            int positionNumber = 0;

            positionNumber = WriteHeaderElements(dto, view, writer, started, positionNumber);

            positionNumber = AddItems(view, includeItems, stripGS1, padZeroes, directDiscountAsGrossPrice, writer, positionNumber);

            positionNumber = WriteFooterElements(dto, view, writeEOTType, useSelfscannerSubtotalInTicket, writer, minutesBetweenLastItemAndEndOfTicket, rescannableItemCount, rescannableAmount, maxScannedItemsInMultipacks, ageRequirementsBuilder, durationMinutes, positionNumber);

            // Closing flushes the writer's buffered output into ticketBuilder; reading the builder
            // before this point could return incomplete text.
            writer.Close();

            // Straight and single quotes in element text are turned into entities, and then any
            // self-closing tag such as "<RescanAction />" or "<X/>" is rewritten as an open/close
            // pair, for example "<RescanAction></RescanAction>".
            return Regex.Replace(ticketBuilder.ToString().Replace("\"", "&quot;").Replace("'", "&apos;"), @"<(\w+)\s?/>", "<$1></$1>");
        }

        private static void ExtractData(PosTicketDTO dto, TicketView view, out DateTime started, out double minutesBetweenLastItemAndEndOfTicket, out int rescannableItemCount, out decimal rescannableAmount, out int maxScannedItemsInMultipacks, out StringBuilder ageRequirementsBuilder, out double durationMinutes)
        {
            // Both timestamps must match the 14-digit year-to-second pattern exactly; any other
            // shape makes ParseExact throw, so a malformed or missing EndOfTicketTimestamp stops
            // the whole ticket.
            started = DateTime.ParseExact(dto.ShoppingTrip.Started, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            DateTime stopped = DateTime.ParseExact(dto.EndOfTicketTimestamp, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);

            // An empty snapshot has no last scan time, so the gap is set to 0 and the record index
            // below is never touched.
            if (view.Snapshot.Records.Count == 0)
            {
                minutesBetweenLastItemAndEndOfTicket = 0;
            }
            else
            {
                // Uses the scan time of the first snapshot item in the last record. If that scan
                // was at 10:05 and the ticket ended at 10:20, the gap is 15.0 minutes.
                DateTime lastItemScanned = view.Snapshot.Records[view.Snapshot.Records.Count - 1].SnapshotItems[0].ScanRecord.Scanned;
                minutesBetweenLastItemAndEndOfTicket = (stopped - lastItemScanned).TotalMinutes;
            }

            rescannableItemCount = 0;
            rescannableAmount = 0;
            // Reads from the DTO's scan records, not from the view's snapshot.
            maxScannedItemsInMultipacks = GetMaximumNumberOfItemsPerMultipack(dto);

            // A set keeps each distinct age only once, however many items require it.
            HashSet<int> ageRequirements = new HashSet<int>();

            foreach (SnapshotRecord record in view.Snapshot.Records)
            {
                // Container items are added next to snapshot items, so age limits and rescannable
                // totals include both kinds.
                List<MainItem> items = new List<MainItem>(record.SnapshotItems.Count + record.ContainerItems.Count);

                items.AddRange(record.SnapshotItems);
                items.AddRange(record.ContainerItems);

                foreach (MainItem item in items)
                {
                    int age;

                    // Items without an AgeRequired attribute add no age.
                    if (item.Item.Attributes.TryGetValue<int>("AgeRequired", out age))
                    {
                        ageRequirements.Add(age);
                    }

                    // Each qualifying MainItem adds 1 to the count and adds NetPrice plus
                    // PromotionDiscount to the amount; items that fail either flag add nothing.
                    if (item.Item.Attributes.CanRescan && item.Item.Attributes.SendToPos)
                    {
                        rescannableItemCount++;
                        rescannableAmount += item.Price.NetPrice + item.Price.PromotionDiscount;
                    }
                }
            }

            // Each age is followed by a semicolon, so ages 18 and 16 give "18;16;". With no age
            // limits the string is empty. The order follows the set's enumeration.
            ageRequirementsBuilder = new StringBuilder();

            foreach (int age in ageRequirements)
            {
                ageRequirementsBuilder.Append(age);
                ageRequirementsBuilder.Append(';');
            }

            // Started at 10:00:00 and stopped at 10:12:30 gives 12.5 minutes; the footer uses this
            // for the shopping time and both time-relation values.
            durationMinutes = (stopped - started).TotalMinutes;
        }

        /// <summary>
        /// Writes one Header element and returns the position number after the header's own, so the
        /// first item gets 1.
        /// </summary>
        private static int WriteHeaderElements(PosTicketDTO dto, TicketView view, XmlWriter writer, DateTime started, int positionNumber)
        {
            // Object for header
            writer.WriteStartElement("Header");

            // The date comes from the shopping trip start, not from the end of ticket.
            writer.WriteElementString("Date", started.ToString("yyyy-MM-dd"));
            writer.WriteElementString("ScannerWallNumber", dto.ScannerwallNumber);
            writer.WriteElementString("TransActionNumber", dto.TransactionNumber);
            writer.WriteElementString("TransactionLabel", dto.TransactionLabel);
            // Post-increment writes the incoming value (0 from CreateLegacyTicket) and returns it
            // plus one.
            writer.WriteElementString("PositionNumber", positionNumber++.ToString());
            writer.WriteElementString("ScannerNumberSt", dto.TerminalId.ToString());

            // StoreNumber is left out entirely when null or empty, rather than written empty.
            if (!string.IsNullOrEmpty(dto.StoreNumber))
            {
                writer.WriteElementString("StoreNumber", dto.StoreNumber);
            }

            writer.WriteElementString("CustomerLanguage", view.Language);
            writer.WriteElementString("SuperCardNumber", dto.ShoppingTrip.CustomerId);
            writer.WriteElementString("TimeStamp", dto.ShoppingTrip.Started);
            // This path always sends "F" for ResendAfterRescan; the rescan overload sends "T".
            writer.WriteElementString("ResendAfterRescan", "F");
            writer.WriteElementString("ResendAfterNoRescan", dto.PreventRescan ? "T" : "F");
            writer.WriteElementString("Origin", dto.Origin);

            writer.WriteEndElement();
            return positionNumber;
        }

        /// <summary>
        /// Writes one Footer element; the position number is the one left after the last item.
        /// </summary>
        private static int WriteFooterElements(PosTicketDTO dto, TicketView view, bool writeEOTType, bool useSelfscannerSubtotalInTicket, XmlWriter writer, double minutesBetweenLastItemAndEndOfTicket, int rescannableItemCount, decimal rescannableAmount, int maxScannedItemsInMultipacks, StringBuilder ageRequirementsBuilder, double durationMinutes, int positionNumber)
        {
            // Object for footer
            writer.WriteStartElement("Footer");
            writer.WriteElementString("PositionNumber", positionNumber++.ToString());
            writer.WriteElementString("VoidEditItems", dto.RemovedItemCount.ToString());
            writer.WriteElementString("PosNumber", dto.PosNumber.ToString());
            if (writeEOTType)
            {
                writer.WriteElementString("EOTType", dto.EndOfTicketType.ToString());
            }
            writer.WriteElementString("ErrorScans", dto.ScanErrorCount.ToString());

            int backOfficeTotal = 0;

            if (useSelfscannerSubtotalInTicket)
            {
                // Both branches convert to cents by multiplying by 100 and casting, which
                // truncates: 12.349 becomes 1234.
                backOfficeTotal = (int)(view.Snapshot.NetTotal * 100);
            }
            else
            {
                backOfficeTotal = (int)(rescannableAmount * 100);
            }
            // The same cent value is written twice, as TotalAmountSalvotempo and as SubTotal.
            writer.WriteElementString("TotalAmountSalvotempo", backOfficeTotal.ToString());
            writer.WriteElementString("SubTotal", backOfficeTotal.ToString());
            // Counts rescannable items found by ExtractData, not snapshot records.
            writer.WriteElementString("TotalNumberOfItems", rescannableItemCount.ToString());
            // Only this path writes the multipack maximum; the rescan overload leaves it out.
            writer.WriteElementString("TotalNumberOfMultipacksItems", maxScannedItemsInMultipacks.ToString());
            writer.WriteElementString("TimeStamp", dto.EndOfTicketTimestamp);
            writer.WriteElementString("AgeLimitation", ageRequirementsBuilder.ToString());
            // Counts required soft-linked products that cannot be matched against the items in the
            // current snapshot.
            writer.WriteElementString("MissingSoftLinks", GetMissingSoftlinks(view.Snapshot).ToString());
            writer.WriteElementString("ShoppingTimeInMinutes", Convert.ToString(durationMinutes, CultureInfo.InvariantCulture));
            writer.WriteElementString("UnknownArticles", dto.UnknownItemCount.ToString());
            writer.WriteElementString("ScanButtonPushedButNoScanCount", dto.ScanMissCount.ToString());
            writer.WriteElementString("TimeLastItemAndEOTInMinutes", Convert.ToString(minutesBetweenLastItemAndEndOfTicket, CultureInfo.InvariantCulture));
            // Cents per minute of shopping, so 1234 cents over 12.5 minutes gives 98.72. The item
            // relation on the next line divides the record count instead.
            writer.WriteElementString("SubTotalTimeRelation", Convert.ToString(backOfficeTotal / durationMinutes, CultureInfo.InvariantCulture));
            writer.WriteElementString("NumberOfItemsTimeRelation", Convert.ToString(view.Snapshot.Records.Count / durationMinutes, CultureInfo.InvariantCulture));
            // Points earned in this snapshot are subtracted from the DTO balance, so a balance of
            // 120 with 20 earned reports 100 before.
            writer.WriteElementString("PointsBefore", (dto.PointsBalance - view.Snapshot.Points).ToString());
            writer.WriteElementString("PointsEarned", view.Snapshot.Points.ToString());
            writer.WriteElementString("EmployeeNumber", dto.EmployeeNumber);
            writer.WriteElementString("RequestForSupportUnscannedItems", dto.AssistanceRequested ? "T" : "F");
            writer.WriteElementString("TerminalIP", dto.TerminalAddress);
            // Written empty; the final regex turns it into an open/close pair.
            writer.WriteElementString("RescanAction", string.Empty);

            // RescanReason is the fixed text "13" and FullRescan is written as "True" or "False";
            // both appear only when a rescan is required.
            if (dto.RescanRequired)
            {
                writer.WriteElementString("RescanReason", "13");
                writer.WriteElementString("FullRescan", dto.FullRescan.ToString());
            }

            writer.WriteElementString("ResendAfterMultipleHandsetsReleased", dto.MultipleHandsetsConfirmed ? "T" : "F");

            // PriceLine is left out when the shopping trip has none.
            if (!string.IsNullOrEmpty(dto.ShoppingTrip.PriceLine))
            {
                writer.WriteElementString("PriceLine", dto.ShoppingTrip.PriceLine);
            }

            writer.WriteEndElement();
            return positionNumber;
        }

        /// <summary>
        /// Writes a Position for each record whose first item has SendToPos set. When includeItems
        /// is false, nothing is written and the counter comes back unchanged.
        /// </summary>
        private static int AddItems(TicketView view, bool includeItems, bool stripGS1, bool padZeroes, bool directDiscountAsGrossPrice, XmlWriter writer, int positionNumber)
        {
            if (includeItems)
            {
                // Starts at 1 so the first mixed-crate GUID found gets ticket id 1; the same
                // variables are then reused per record below.
                int mixedCrateId = 1;
                string mixedCrateGuid = "";

                Dictionary<string, int> mixCrateGuidIds = new Dictionary<string, int>();

                // A full first pass fills the GUID-to-id map before any item is written, so a
                // crate record can find its id even if its components come later.
                GetMixCrateIDs(view, ref mixedCrateId, ref mixedCrateGuid, mixCrateGuidIds);

                foreach (SnapshotRecord record in view.Snapshot.Records)
                {
                    // Attributes, ids and prices for the whole record are taken from its first
                    // snapshot item.
                    Item item = record.SnapshotItems[0].Item;

                    // Only main items and loose fruit/vegetables
                    if (item.Attributes.SendToPos)
                    {
                        // NetPrice plus PromotionDiscount in cents, truncated by the int cast;
                        // 3.999 gives 399.
                        int netPriceWithoutPromotions = (int)((record.Price.NetPrice + record.Price.PromotionDiscount) * 100);

                        // Main items send the scanned barcode; other record types send the
                        // definition's identity.
                        string itemBarcode = record.ItemType == ItemType.MainItem ? record.Barcode : item.Definition.Identity;
                        string itemId = item.Definition.Id;

                        // Reset per record so that items outside any mixed crate write no
                        // MixedCrateTicketId.
                        mixedCrateId = 0;

                        // Mixed-crate handling runs first and crate handling second, so when both
                        // apply the crate's GUID id, barcode and CrateId win.
                        HandleMixCrate(ref mixedCrateId, ref mixedCrateGuid, mixCrateGuidIds, item, ref itemId);

                        bool isCrate = HandleCrate(ref mixedCrateId, ref mixedCrateGuid, mixCrateGuidIds, item, ref itemBarcode, ref itemId);

                        // Replaces the computed cents only when the item carries a mixed-crate
                        // price.
                        netPriceWithoutPromotions = CalculateNetPriceWithoutPromotions(item, netPriceWithoutPromotions, isCrate);

                        // Strip GS1 prefix
                        if (stripGS1 && itemBarcode.StartsWith("GS1"))
                        {
                            // Drops the first three characters, so "GS1012345" becomes "012345".
                            itemBarcode = itemBarcode.Substring(3);
                        }

                        // Pad with zeroes
                        if (padZeroes && itemBarcode.Length < 13)
                        {
                            // Left-pads to 13 digits after any GS1 strip, so "12345" becomes
                            // "0000000012345"; codes of 13 or more characters are unchanged.
                            itemBarcode = itemBarcode.PadLeft(13, '0');
                        }

                        // Historic PEC price
                        int perPrice = CaculatePerPrice(record, item);

                       // Item discount
                        int discountAmount = CalculateDiscountAmount(directDiscountAsGrossPrice, record);

                        // Can rescan
                        bool canRescan = !item.Attributes.ContainsKey("CanRescan") || (item.Attributes.ContainsKey("CanRescan") && item.Attributes.GetValue("CanRescan").Equals("true", StringComparison.OrdinalIgnoreCase));

                        // Writes the Position element and returns the counter advanced by one.
                        positionNumber = WriteItemsElements(writer, positionNumber, mixedCrateId, record, item,  netPriceWithoutPromotions, itemBarcode, itemId, perPrice, discountAmount, canRescan);
                    }
                }
            }

            return positionNumber;
        }

        /// <summary>
        /// Returns true when the item has a CrateId and, in that case, sets the crate's ticket id,
        /// sends the definition identity as barcode and CrateId as item id.
        /// </summary>
        private static bool HandleCrate(ref int mixedCrateId, ref string mixedCrateGuid, Dictionary<string, int> mixCrateGuidIds, Item item, ref string itemBarcode, ref string itemId)
        {
            bool isCrate = false;

            // If crate...
            if (item.Attributes.ContainsKey("CrateId"))
            {
                isCrate = true;

                mixedCrateGuid = item.Attributes.GetValue("MixedCrateGUID");
                // The indexer relies on GetMixCrateIDs having already registered this GUID from
                // the same records.
                mixedCrateId = mixCrateGuidIds[mixedCrateGuid];

                itemBarcode = item.Definition.Identity;
                itemId = item.Attributes.GetValue("CrateId");
            }

            return isCrate;
        }

        /// <summary>
        /// Applies only when both MixedCrate and MixedCrateGUID are present; otherwise the ref
        /// values stay as they came in.
        /// </summary>
        private static void HandleMixCrate(ref int mixedCrateId, ref string mixedCrateGuid, Dictionary<string, int> mixCrateGuidIds, Item item, ref string itemId)
        {
            // If part of a Mixed Crate...
            if (item.Attributes.ContainsKey("MixedCrate") && item.Attributes.ContainsKey("MixedCrateGUID"))
            {
                mixedCrateGuid = item.Attributes.GetValue("MixedCrateGUID");

                // In case some TEMPL components are missing (like a service product), this will prevent a key lookup error
                if (mixCrateGuidIds.ContainsKey(mixedCrateGuid))
                {
                    mixedCrateId = mixCrateGuidIds[mixedCrateGuid];
                }

                // Override item ID with component ID
                if (item.Attributes.ContainsKey("CompareId"))
                {
                    // CompareId, when present, replaces the definition id as the ItemId sent for
                    // the component.
                    itemId = item.Attributes.GetValue("CompareId");
                }
            }
        }

        /// <summary>
        /// Reads RequiresPriceValidation from the definition's attributes; GetPerPrice in the
        /// rescan path reads it from the item's attributes.
        /// </summary>
        private static int CaculatePerPrice(SnapshotRecord record, Item item)
        {
            int perPrice;

            if (item.Definition.Attributes.GetValueOrDefault<bool>("RequiresPriceValidation"))
            {
                // Gross price plus deposit in cents, truncated: 2.50 plus 0.25 gives 275. Items
                // not needing validation send 0.
                perPrice = (int)((record.Price.GrossPrice + record.Price.Deposit) * 100);
            }
            else
            {
                perPrice = 0;
            }

            return perPrice;
        }

        /// <summary>
        /// Gives the record-level discount in cents, truncated by the int cast.
        /// </summary>
        private static int CalculateDiscountAmount(bool directDiscountAsGrossPrice, SnapshotRecord record)
        {
            int discountAmount;

            if (directDiscountAsGrossPrice)
            {
                // With directDiscountAsGrossPrice only the liquidation part is sent, so 0.40
                // liquidation and 0.30 item discount give 40; the else branch gives 70.
                discountAmount = (int)(record.Price.LiquidationDiscount * 100);
            }
            else
            {
                discountAmount = (int)((record.Price.ItemDiscount + record.Price.LiquidationDiscount) * 100);
            }

            return discountAmount;
        }

        /// <summary>
        /// Assigns consecutive ids to distinct MixedCrateGUID values in record order. GUIDs A, B, A
        /// give A=1 and B=2. mixedCrateId is left one past the last id given.
        /// </summary>
        private static void GetMixCrateIDs(TicketView view, ref int mixedCrateId, ref string mixedCrateGuid, Dictionary<string, int> mixCrateGuidIds)
        {
            // First pass to get all the mixcrate IDs, to fix null reference error
            foreach (SnapshotRecord record in view.Snapshot.Records)
            {
                Item item = record.SnapshotItems[0].Item;

                if (item.Attributes.ContainsKey("MixedCrateGUID"))
                {
                    mixedCrateGuid = item.Attributes.GetValue("MixedCrateGUID");

                    // A GUID already seen keeps its first id, so all parts of one crate share a
                    // ticket id.
                    if (!mixCrateGuidIds.ContainsKey(mixedCrateGuid))
                    {
                        mixCrateGuidIds.Add(mixedCrateGuid, mixedCrateId);
                        mixedCrateId++;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one Position element with a fixed child order and returns positionNumber plus
        /// one.
        /// </summary>
        private static int WriteItemsElements(XmlWriter writer, int positionNumber, int mixedCrateId, SnapshotRecord record, Item item, int netPriceWithoutPromotions, string itemBarcode, string itemId, int perPrice, int discountAmount, bool canRescan)
        {
            // Object for item
            writer.WriteStartElement("Position");
            // bool formatting gives "True" or "False" with a leading capital.
            writer.WriteElementString("CanRescan", $"{canRescan.ToString(CultureInfo.InvariantCulture)}");
            writer.WriteElementString("PositionNumber", positionNumber++.ToString());
            writer.WriteElementString("Barcode", itemBarcode);
            writer.WriteElementString("NettoPriceSt", $"{netPriceWithoutPromotions.ToString()}");
            writer.WriteElementString("HistoricPecPrice", perPrice.ToString());
            // The scan time of the record's first snapshot item, in the same 14-digit pattern used
            // for timestamps elsewhere.
            writer.WriteElementString("TimeStamp", record.SnapshotItems[0].ScanRecord.Scanned.ToString("yyyyMMddHHmmss"));
            writer.WriteElementString("RescanType", string.Empty);
            writer.WriteElementString("ItemId", itemId);
            writer.WriteElementString("Department", item.Definition.Department);
            writer.WriteElementString("Description", record.ShortDescription);

            writer.WriteElementString("DiscountAmount", discountAmount.ToString());
            // Items without AgeRequired or EgaisItem send 0 for that element.
            writer.WriteElementString("AgeLimitation", item.Attributes.GetValueOrDefault<int>("AgeRequired", 0).ToString());
            writer.WriteElementString("EgaisItem", item.Attributes.GetValueOrDefault<int>("EgaisItem", 0).ToString());

            // Only records tied to a registered mixed crate carry a ticket id; 0 means none.
            if (mixedCrateId > 0)
            {
                writer.WriteElementString("MixedCrateTicketId", mixedCrateId.ToString());
            }

            // MixMatches is always written; with no promotions it closes empty, and the final
            // regex expands it to an open/close pair.
            writer.WriteStartElement("MixMatches");

            foreach (SnapshotPromotion promotion in record.Price.Promotions)
            {
                writer.WriteStartElement("MixMatch");
                writer.WriteElementString("Description", promotion.Promotion.Description);
                // Each promotion discount is sent in cents, truncated by the int cast.
                writer.WriteElementString("Discount", ((int)(promotion.Discount * 100)).ToString());
                writer.WriteElementString("Points", promotion.Points.ToString());
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
            return positionNumber;
        }

        /// <summary>
        /// Returns the incoming cents unless the item has both MixedCratePrice and MixedCrateGUID,
        /// in which case the crate price replaces it.
        /// </summary>
        private static int CalculateNetPriceWithoutPromotions(Item item, int netPriceWithoutPromotions, bool isCrate)
        {
            // Override price with temporary CRATE Product net price, and add PEC
            if (item.Attributes.ContainsKey("MixedCratePrice") && item.Attributes.ContainsKey("MixedCrateGUID"))
            {
                if (isCrate)
                {
                    // The attribute text is parsed with the invariant culture and rounded with
                    // Math.Round's default banker's rounding, so "1.995" gives 200 and "1.985"
                    // gives 198.
                    netPriceWithoutPromotions = (int)Math.Round(Convert.ToDecimal(item.Attributes.GetValue("MixedCratePrice"), CultureInfo.InvariantCulture) * 100);
                }
                else
                {
                    decimal depositPrice = decimal.Zero;

                    // Only the first deposit item is read, and a missing price on it counts as
                    // "0".
                    if (item.DepositItems.Count > 0)
                    {
                        depositPrice = Convert.ToDecimal(item.DepositItems[0].Attributes.GetValueOrDefault("MixedCratePrice", "0"), CultureInfo.InvariantCulture) * 100;
                    }

                    // A component price of "0.89" with a deposit price of "0.15" gives 89 + 15 =
                    // 104 cents.
                    netPriceWithoutPromotions = (int)Math.Round(Convert.ToDecimal(item.Attributes.GetValue("MixedCratePrice"), CultureInfo.InvariantCulture) * 100 + depositPrice);
                }
            }

            return netPriceWithoutPromotions;
        }

        /// <summary>
        /// Returns the size of the largest group of multipack main-item scan records sharing an Id,
        /// or 0 when there are none.
        /// </summary>
        private static int GetMaximumNumberOfItemsPerMultipack(PosTicketDTO dto)
        {
            // Keeps records with packaging whose type is not None and whose first snapshot item is
            // a main item, compared as strings. Ids X, X, X, Y give groups of 3 and 1, so the
            // result is 3.
            IEnumerable<IGrouping<string, SnapshotRecordDTO>> multipacks = dto.Ticket.Ticket.ScanRecords.ToList()
              .Where(r => r.Packaging != null && r.Packaging.Type != Packaging.None.ToString() && r.SnapshotItems.FirstOrDefault().ItemType == ItemType.MainItem.ToString())
              .GroupBy(r => r.Id);

            // Sequence only contains elements if there are multipacks - avoid "Sequence contains no elements" exception
            return multipacks.Any() ? multipacks.Max(g => g.Count()) : 0;
        }

        /// <summary>
        /// Writes a rescan ticket inline: rescan markers come from comparing the view's quantities,
        /// unused coupons can be dropped, and the footer carries the given rescanReason.
        /// </summary>
        public static string CreateLegacyTicket(PosTicketDTO dto, RescanResultDTO rescanResultDTO, TicketView rescanComparison, int rescanReason, bool writeEOTType, bool stripGS1, bool padZeroes, bool useSelfscannerSubtotalInTicket)
        {
            StringBuilder ticketBuilder = new StringBuilder();

            // CheckCharacters set to false stops the writer from rejecting characters that are not
            // valid in XML.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                ConformanceLevel = ConformanceLevel.Fragment,
                OmitXmlDeclaration = false,
                CheckCharacters = false
            };

            XmlWriter writer = XmlWriter.Create(ticketBuilder, settings);

            // Works on a copy so removals below do not change the DTO's coupon list.
            List<string> unusedCoupons = new List<string>(rescanResultDTO.UnusedCoupons);

            DateTime started = DateTime.ParseExact(dto.ShoppingTrip.Started, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);

            // Without an end timestamp the stop time equals the start, so the duration is 0 and
            // the time relations below fall back to 0.
            DateTime stopped = started;

            if (dto.EndOfTicketTimestamp != null)
            {
                stopped = DateTime.ParseExact(dto.EndOfTicketTimestamp, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            }

            // Record counts, points and soft links are taken from this fresh snapshot of the
            // comparison view.
            Snapshot s = rescanComparison.CreateSnapshot();

            // A plain copy of the records in their existing order; nothing here sorts them.
            IList<SnapshotRecord> sortedList = new List<SnapshotRecord>(s.Records);

            double minutesBetweenLastItemAndEndOfTicket = GetMinutesBetweenLastItemAndEndOfTicket(stopped, sortedList);

            int scannableItemCount = 0;
            decimal scannableAmount = 0;
            HashSet<int> ageRequirements = new HashSet<int>();

            // Mixed Crate variables
            int mixedCrateId = 1;
            // Shared across records, so the first loop leaves it at the last GUID seen.
            string mixedCrateGuid = "";
            
            // Get mixed crate IDs
            Dictionary<string, int> mixCrateGuidIds = new Dictionary<string, int>();

            // Same first pass as GetMixCrateIDs: distinct GUIDs get ids 1, 2, 3 in record order.
            foreach (SnapshotRecord record in sortedList)
            {
                Item item = record.SnapshotItems[0].Item;

                if (item.Attributes.ContainsKey("MixedCrateGUID"))
                {
                    mixedCrateGuid = item.Attributes.GetValue("MixedCrateGUID");

                    if (!mixCrateGuidIds.ContainsKey(mixedCrateGuid))
                    {
                        mixCrateGuidIds.Add(mixedCrateGuid, mixedCrateId);
                        mixedCrateId++;
                    }
                }
            }

            // Same tally as ExtractData: snapshot and container items both feed the age set, the
            // scannable count and the scannable amount.
            foreach (SnapshotRecord record in sortedList)
            {
                List<MainItem> items = new List<MainItem>(record.SnapshotItems.Count + record.ContainerItems.Count);

                items.AddRange(record.SnapshotItems);
                items.AddRange(record.ContainerItems);

                foreach (MainItem item in items)
                {
                    int age;

                    if (item.Item.Attributes.TryGetValue<int>("AgeRequired", out age))
                    {
                        ageRequirements.Add(age);
                    }

                    if (item.Item.Attributes.CanRescan && item.Item.Attributes.SendToPos)
                    {
                        scannableItemCount++;
                        scannableAmount += item.Price.NetPrice + item.Price.PromotionDiscount;
                    }
                }
            }

            // Same "18;16;" format as in ExtractData, and empty when no item has an age limit.
            StringBuilder ageRequirementsBuilder = new StringBuilder();

            foreach (int age in ageRequirements)
            {
                ageRequirementsBuilder.Append(age);
                ageRequirementsBuilder.Append(';');
            }

            double durationMinutes = (stopped - started).TotalMinutes;

            // Object for header
            writer.WriteStartElement("Header");
            writer.WriteElementString("Date", started.ToString("yyyy-MM-dd"));
            writer.WriteElementString("ScannerWallNumber", dto.ScannerwallNumber);
            writer.WriteElementString("TransActionNumber", dto.TransactionNumber);

            // The header position is fixed at "0"; items count up from 1.
            writer.WriteElementString("PositionNumber", "0");
            writer.WriteElementString("ScannerNumberSt", dto.TerminalId.ToString());

            if (!string.IsNullOrEmpty(dto.StoreNumber))
            {
                writer.WriteElementString("StoreNumber", dto.StoreNumber);
            }
            writer.WriteElementString("CustomerLanguage", rescanComparison.Language);

            writer.WriteElementString("SuperCardNumber", dto.ShoppingTrip.CustomerId);
            writer.WriteElementString("TimeStamp", dto.ShoppingTrip.Started);
            // This path always sends "T" for ResendAfterRescan and "F" for ResendAfterNoRescan.
            writer.WriteElementString("ResendAfterRescan", "T");
            writer.WriteElementString("ResendAfterNoRescan", "F");
            writer.WriteEndElement();

            // END OF HEADER

            // START OF ITEMS

            int positionNumber = 1;

            // Whether positions are written comes from the rescan result, not from a parameter.
            // Records are not filtered by SendToPos here.
            if (rescanResultDTO.IncludeItems)
            {
                foreach (SnapshotRecord record in sortedList)
                {
                    Item item = record.SnapshotItems[0].Item;

                    // Barcode for main items or Identity for promotion or sub items
                    string itemBarcode = (record.ItemType == ItemType.MainItem) ? record.Barcode : item.Definition.Identity;
                    string itemId = item.Definition.Id;

                    // CanRescan attribute
                    bool canRescan = !item.Attributes.ContainsKey("CanRescan") || (item.Attributes.ContainsKey("CanRescan") && item.Attributes.GetValue("CanRescan").Equals("true", StringComparison.OrdinalIgnoreCase));

                    // Reset per record so only crate members get a MixedCrateTicketId.
                    mixedCrateId = 0;
                    
                    // Holds "+", "-" or empty; it is written as RescanType.
                    string stringRescanMarker = GetRescanMarker(rescanResultDTO, record);

                    // If part of a Mixed Crate...
                    if (item.Attributes.ContainsKey("MixedCrate") && item.Attributes.ContainsKey("MixedCrateGUID"))
                    {
                        // Same mixed-crate logic as HandleMixCrate, including the guarded lookup.
                        mixedCrateGuid = item.Attributes.GetValue("MixedCrateGUID");

                        if (mixCrateGuidIds.ContainsKey(mixedCrateGuid))
                        {
                            mixedCrateId = mixCrateGuidIds[mixedCrateGuid];
                        }

                        // Override Product ID with Component ID for Salvo
                        if (item.Attributes.ContainsKey("CompareId"))
                        {
                            itemId = item.Attributes.GetValue("CompareId");
                        }
                    }

                    bool isCrate = false;

                    // If crate...
                    if (item.Attributes.ContainsKey("CrateId"))
                    {
                        isCrate = true;

                        mixedCrateGuid = item.Attributes.GetValue("MixedCrateGUID");
                        // Relies on the first pass above having registered this GUID.
                        mixedCrateId = mixCrateGuidIds[mixedCrateGuid];

                        itemBarcode = item.Definition.Identity;
                        itemId = item.Attributes.GetValue("CrateId");
                    }

                    // If the Unused coupons should not be sent to POS then remove them from the recalled item list
                    if (!rescanResultDTO.SendUnUsedCouponsWithCustomerTicket && unusedCoupons.Contains(record.Barcode))
                    {
                        // Removes one occurrence and writes nothing for the record. If a coupon
                        // barcode appears once in the list, the first matching record is skipped
                        // and a second one is written.
                        unusedCoupons.Remove(record.Barcode);
                    }
                    else
                    {
                        // Historic PEC price
                        int perPrice = GetPerPrice(record, item);

                        // Strip GS1 prefix
                        if (stripGS1 && itemBarcode.StartsWith("GS1"))
                        {
                            itemBarcode = itemBarcode.Substring(3);
                        }

                        // Pad with zeroes
                        if (padZeroes && itemBarcode.Length < 13)
                        {
                            itemBarcode = itemBarcode.PadLeft(13, '0');
                        }

                        // Object for item
                        writer.WriteStartElement("Position");
                        writer.WriteElementString("CanRescan", $"{canRescan.ToString(CultureInfo.InvariantCulture)}");
                        // The counter advances only after a Position is written, so skipped
                        // coupons leave no gap in the numbering.
                        writer.WriteElementString("PositionNumber", $"{positionNumber.ToString()}");
                        writer.WriteElementString("Barcode", $"{itemBarcode}");

                        // Override price with temporary CRATE Product net price, and add PEC
                        if (item.Attributes.ContainsKey("MixedCratePrice") && item.Attributes.ContainsKey("MixedCrateGUID"))
                        {
                            if (isCrate)
                            {
                                // Crate price in cents with banker's rounding, as in
                                // CalculateNetPriceWithoutPromotions.
                                writer.WriteElementString("NettoPriceSt", ((int)Math.Round(Convert.ToDecimal(item.Attributes.GetValue("MixedCratePrice"), CultureInfo.InvariantCulture) * 100)).ToString());
                            }
                            else
                            {
                                decimal depositPrice = decimal.Zero;

                                if (item.DepositItems.Count > 0)
                                {
                                    depositPrice = Convert.ToDecimal(item.DepositItems[0].Attributes.GetValueOrDefault("MixedCratePrice", "0"), CultureInfo.InvariantCulture) * 100;
                                }

                                // Component price plus first deposit price, both in cents, rounded
                                // once: 0.89 and 0.15 give 104.
                                int depositPriceDecimal = (int)Math.Round(Convert.ToDecimal(item.Attributes.GetValue("MixedCratePrice"), CultureInfo.InvariantCulture) * 100 + depositPrice);

                                writer.WriteElementString("NettoPriceSt", depositPriceDecimal.ToString());
                            }
                        }
                        else
                        {
                            // Net price alone, without adding the promotion discount.
                            // Convert.ToInt32 rounds half to even, so 100.5 cents becomes 100.
                            writer.WriteElementString("NettoPriceSt", $"{(Convert.ToInt32(record.Price.NetPrice * 100)).ToString()}");
                        }

                        writer.WriteElementString("HistoricPecPrice", perPrice.ToString());
                        writer.WriteElementString("TimeStamp", $"{record.SnapshotItems[0].ScanRecord.Scanned.ToString("yyyyMMddHHmmss")}");
                        writer.WriteElementString("RescanType", $"{stringRescanMarker}");
                        writer.WriteElementString("ItemId", $"{itemId}");
                        writer.WriteElementString("Department", $"{item.Definition.Department}");
                        writer.WriteElementString("Description", $"{record.ShortDescription}");

                        // Item discount
                        int discountAmount;

                        if (rescanResultDTO.SendDirectDiscountAsGrossPrice)
                        {
                            // Prices here come from the first snapshot item, not from the record
                            // as in the normal path.
                            discountAmount = (int)(record.SnapshotItems[0].Price.LiquidationDiscount * 100);
                        }
                        else
                        {
                            discountAmount = (int)((record.SnapshotItems[0].Price.ItemDiscount + record.SnapshotItems[0].Price.LiquidationDiscount) * 100);
                        }

                        writer.WriteElementString("DiscountAmount", discountAmount.ToString());
                        writer.WriteElementString("AgeLimitation", $"{item.Attributes.GetValueOrDefault<int>("AgeRequired", 0)}");

                        if (mixedCrateId > 0)
                        {
                            writer.WriteElementString("MixedCrateTicketId", mixedCrateId.ToString());
                        }

                        writer.WriteStartElement("MixMatches");

                        foreach (SnapshotPromotion promotion in record.SnapshotItems[0].Price.Promotions)
                        {
                            writer.WriteStartElement("MixMatch");
                            writer.WriteElementString("Description", promotion.Promotion.Description);
                            writer.WriteElementString("Discount", ((int)(promotion.Discount * 100)).ToString());
                            writer.WriteElementString("Points", promotion.Points.ToString());

                            StringBuilder sb = new StringBuilder();

                            // The builder is never filled, so DiscountType is always empty and is
                            // later expanded to an open/close pair.
                            writer.WriteElementString("DiscountType", sb.ToString());
                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();

                        // End Object For Item

                        writer.WriteEndElement();
                        // Moves to the next position number only after a Position was closed.
                        positionNumber++;
                    }
                }
            }

            // Object for footer
            writer.WriteStartElement("Footer");

            // Set PositionNumber for time after last item
            writer.WriteElementString("PositionNumber", positionNumber.ToString());

            // Unlike the normal footer, there is no multipack element and RescanReason is always
            // written.
            writer.WriteElementString("VoidEditItems", dto.RemovedItemCount.ToString());
            writer.WriteElementString("PosNumber", dto.PosNumber.ToString());

            if (writeEOTType)
            {
                writer.WriteElementString("EOTType", dto.EndOfTicketType.ToString());
            }

            writer.WriteElementString("ErrorScans", dto.ScanErrorCount.ToString());

            int backOfficeTotal = 0;

            if (useSelfscannerSubtotalInTicket)
            {
                // Cents truncated by the int cast, from the view's Snapshot rather than from s.
                backOfficeTotal = (int)(rescanComparison.Snapshot.NetTotal * 100);
            }
            else
            {
                // The summed amount of the scannable items tallied above, truncated to cents.
                backOfficeTotal = (int)(scannableAmount * 100);
            }
            
            writer.WriteElementString("TotalAmountSalvotempo", backOfficeTotal.ToString());
            writer.WriteElementString("SubTotal", backOfficeTotal.ToString());
            writer.WriteElementString("TotalNumberOfItems", scannableItemCount.ToString());
            writer.WriteElementString("TimeStamp", dto.EndOfTicketTimestamp);
            writer.WriteElementString("AgeLimitation", ageRequirementsBuilder.ToString());
            writer.WriteElementString("MissingSoftLinks", GetMissingSoftlinks(s).ToString());
            writer.WriteElementString("ShoppingTimeInMinutes", Convert.ToString(durationMinutes, CultureInfo.InvariantCulture));
            writer.WriteElementString("UnknownArticles", dto.UnknownItemCount.ToString());
            writer.WriteElementString("ScanButtonPushedButNoScanCount", dto.ScanMissCount.ToString());
            writer.WriteElementString("TimeLastItemAndEOTInMinutes", Convert.ToString(minutesBetweenLastItemAndEndOfTicket, CultureInfo.InvariantCulture));
            // When the duration is 0 or negative, both relations are written as 0 instead of
            // dividing.
            writer.WriteElementString("SubTotalTimeRelation", Convert.ToString(durationMinutes > 0 ? backOfficeTotal / durationMinutes : 0d, CultureInfo.InvariantCulture));
            writer.WriteElementString("NumberOfItemsTimeRelation", Convert.ToString(durationMinutes > 0 ? s.Records.Count / durationMinutes : 0d, CultureInfo.InvariantCulture));

            writer.WriteElementString("PointsBefore", (dto.PointsBalance - s.Points).ToString());
            writer.WriteElementString("PointsEarned", s.Points.ToString());

            writer.WriteElementString("EmployeeNumber", dto.EmployeeNumber);
            writer.WriteElementString("RequestForSupportUnscannedItems", (dto.AssistanceRequested) ? "T" : "F");
            writer.WriteElementString("TerminalIP", dto.TerminalAddress);
            writer.WriteElementString("RescanAction", string.Empty);
            // The caller's reason code is written as given.
            writer.WriteElementString("RescanReason", rescanReason.ToString());

            writer.WriteElementString("ResendAfterMultipleHandsetsReleased", (dto.MultipleHandsetsConfirmed) ? "T" : "F");

            // Add pricelinecode to ticket if present in the dto.
            if (!string.IsNullOrEmpty(dto.ShoppingTrip.PriceLine))
            {
                writer.WriteElementString("PriceLine", dto.ShoppingTrip.PriceLine);
            }

            writer.WriteEndElement();

            writer.Close();

            // Same quote escaping and empty-tag expansion as the normal ticket.
            return Regex.Replace(ticketBuilder.ToString().Replace("\"", "&quot;").Replace("'", "&apos;"), @"<(\w+)\s?/>", "<$1></$1>");
        }

        /// <summary>
        /// Gives 0 for an empty list; otherwise the minutes from the last record's first scan to
        /// the stop time, which turn negative if that scan is later.
        /// </summary>
        private static double GetMinutesBetweenLastItemAndEndOfTicket(DateTime stopped, IList<SnapshotRecord> sortedList)
        {
            double minutesBetweenLastItemAndEndOfTicket;

            if (sortedList.Count == 0)
            {
                minutesBetweenLastItemAndEndOfTicket = 0;
            }
            else
            {
                DateTime lastItemScanned = sortedList[sortedList.Count - 1].SnapshotItems[0].ScanRecord.Scanned;

                minutesBetweenLastItemAndEndOfTicket = (stopped - lastItemScanned).TotalMinutes;
            }

            return minutesBetweenLastItemAndEndOfTicket;
        }

        /// <summary>
        /// Gross price plus deposit in cents, truncated, when the item's attributes ask for price
        /// validation; otherwise 0.
        /// </summary>
        private static int GetPerPrice(SnapshotRecord record, Item item)
        {
            int perPrice;

            if (item.Attributes.GetValueOrDefault<bool>("RequiresPriceValidation"))
            {
                perPrice = (int)((record.Price.GrossPrice + record.Price.Deposit) * 100);
            }
            else
            {
                perPrice = 0;
            }

            return perPrice;
        }

        /// <summary>
        /// Returns "" for items that cannot be rescanned and for equal quantities.
        /// </summary>
        private static string GetRescanMarker(RescanResultDTO rescanResultDTO, SnapshotRecord record)
        {
            string stringRescanMarker = string.Empty;

            if (record.SnapshotItems[0].Item.Attributes.CanRescan)
            {
                // A quantity of 1 against a comparison quantity of 3 gives "+".
                if (record.Quantity < record.ComparisonQuantity)
                {
                    stringRescanMarker = "+";
                }
                else if (record.Quantity > record.ComparisonQuantity)
                {
                    // A quantity above the comparison gives "-" only for rescan statuses 4 and 5;
                    // any other status leaves the marker empty.
                    if (rescanResultDTO.RescanStatus == 4 ||
                        rescanResultDTO.RescanStatus == 5)
                    {
                        stringRescanMarker = "-";
                    }
                }
            }

            return stringRescanMarker;
        }

        /// <summary>
        /// Collects the definitions of snapshot items (container items are not included), their
        /// must-have links and their non-empty choice groups, then counts unmatched links.
        /// </summary>
        public static int GetMissingSoftlinks(Snapshot snapshot)
        {
            var items = new List<ItemDefinition>();
            var andLinks = new List<ItemReference>();
            var orLinks = new List<ItemReference[]>();

            foreach (var record in snapshot.Records)
            {
                foreach (var item in record.SnapshotItems)
                {
                    var definition = item.Item.Definition;

                    items.Add(definition);
                    andLinks.AddRange(definition.SoftlinkAll);

                    // Empty choice arrays are dropped here, so each stored group offers at least
                    // one option.
                    if (definition.SoftlinkChoice.Length != 0)
                    {
                        orLinks.Add(definition.SoftlinkChoice);
                    }
                }
            }

            return GetMissingSoftlinks(items, andLinks, orLinks);
        }

        /// <summary>
        /// Every must-have link uses up one matching basket item; choice groups are then solved
        /// over the items still unused.
        /// </summary>
        private static int GetMissingSoftlinks(IEnumerable<ItemDefinition> items, IList<ItemReference> andLinks, IList<ItemReference[]> orLinks)
        {
            var unreferenced = new List<ItemDefinition>(items);
            var unreferencedById = new Dictionary<string, ItemDefinition>(unreferenced.Count);
            var unreferencedByIdentity = new Dictionary<string, ItemDefinition>(unreferenced.Count);

            foreach (var definition in unreferenced)
            {
                // Definitions missing either Id or Identity stay in the unreferenced list but
                // cannot be found by any link.
                if (definition.Id != null && definition.Identity != null)
                {
                    // A repeated Id or Identity overwrites the earlier entry, so the lookup
                    // returns the last definition with that key.
                    unreferencedById[definition.Id] = definition;
                    unreferencedByIdentity[definition.Identity] = definition;
                }
            }

            int missing = 0;

            foreach (var andLink in andLinks)
            {
                ItemDefinition itemDefinition;

                // A link that does not resolve, or whose item was already used, counts as missing.
                // Links [A, A] against one A in the basket give 1.
                if (!TryGetItemDefinition(unreferencedById, unreferencedByIdentity, andLink, out itemDefinition) || !unreferenced.Remove(itemDefinition))
                {
                    missing++;
                }
            }

            // Choice groups are matched only against items left over after all must-have links.
            missing += GetMissingSoftlinks(unreferenced, unreferencedById, unreferencedByIdentity, orLinks, 0);

            return missing;
        }

        /// <summary>
        /// Looks up by Id or Identity depending on the reference type; any other type yields false
        /// and a null definition.
        /// </summary>
        private static bool TryGetItemDefinition(IDictionary<string, ItemDefinition> unreferencedById, IDictionary<string, ItemDefinition> unreferencedByIdentity, ItemReference reference, out ItemDefinition definition)
        {
            switch (reference.Type)
            {
                case ItemReferenceType.Id:
                    if (unreferencedById.TryGetValue(reference.Value, out definition))
                    {
                        return true;
                    }
                    break;
                case ItemReferenceType.Identity:
                    if (unreferencedByIdentity.TryGetValue(reference.Value, out definition))
                    {
                        return true;
                    }
                    break;
            }

            definition = null;
            return false;
        }

        /// <summary>
        /// Backtracking search for the fewest unmatched choice groups from orLinksIndex on. Each
        /// option is taken by nulling its list slot, solving the remaining groups and then
        /// restoring the slot, so the work can grow with the product of the group sizes.
        /// </summary>
        private static int GetMissingSoftlinks(IList<ItemDefinition> unreferenced, IDictionary<string, ItemDefinition> unreferencedById, IDictionary<string, ItemDefinition> unreferencedByIdentity, IList<ItemReference[]> orLinks, int orLinksIndex)
        {
            // Past the last group nothing more can be missing.
            if (orLinks.Count <= orLinksIndex)
            {
                return 0;
            }

            var orLink = orLinks[orLinksIndex];

            // Empty groups are skipped without counting.
            if (orLink.Length == 0)
            {
                return GetMissingSoftlinks(unreferenced, unreferencedById, unreferencedByIdentity, orLinks, orLinksIndex + 1);
            }

            // Stays at MaxValue when no option in this group can be used.
            int minimumMissing = Int32.MaxValue;

            foreach (var link in orLink)
            {
                ItemDefinition linkedDefinition;

                // Options whose reference matches no indexed definition are skipped.
                if (!TryGetItemDefinition(unreferencedById, unreferencedByIdentity, link, out linkedDefinition))
                {
                    continue;
                }

                // A slot set to null by an outer level makes IndexOf miss, so an item already
                // chosen cannot serve two groups. With groups [A|B] and [A] and a basket of A and
                // B, choosing A leaves the second group with 1 missing, while choosing B gives 0.
                var definitionIndex = unreferenced.IndexOf(linkedDefinition);

                if (definitionIndex < 0)
                {
                    continue;
                }

                unreferenced[definitionIndex] = null;

                var missing = GetMissingSoftlinks(unreferenced, unreferencedById, unreferencedByIdentity, orLinks, orLinksIndex + 1);

                // The slot is restored so sibling options and callers see the list unchanged.
                unreferenced[definitionIndex] = linkedDefinition;

                // Zero cannot be improved on, so the search stops at the first complete match.
                if (missing == 0)
                {
                    return 0;
                }

                if (missing < minimumMissing)
                {
                    minimumMissing = missing;
                }
            }

            if (minimumMissing == Int32.MaxValue)
            {
                // When no option is usable, this group adds 1 and the search continues with the
                // next group.
                return GetMissingSoftlinks(unreferenced, unreferencedById, unreferencedByIdentity, orLinks, orLinksIndex + 1) + 1;
            }

            return minimumMissing;
        }
    }
}
