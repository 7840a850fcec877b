/*
 * Builds core basket items and view items from selfscan ticket data. Map assembles an Item from a
 * selfscan item's promotions, price, attributes, deposit and message ids. It also stores the given
 * additional info in ItemAdditionalDataCache under the item's barcode string. MapViewItems reads
 * that cache back when it rebuilds items from display items, so the info reappears only for
 * barcodes that passed through Map earlier. The ticket helpers pick the latest ticket item whose
 * barcode AIM string matches the scanned barcode.
 */
using System.Collections.Generic;
using System.Linq;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Selfscan.Cache;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.View;
using Velrenia.MyScan.Core.Baskets.View;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    internal static class ItemMapper
    {
        public static Item Map(Velrenia.Selfscan.Item selfscanItem, MyScan.Core.Baskets.Data.AdditionalItemInfo additionalItemInfo, byte ageRequired = 0)
        {
            // Both promotion projections are deferred LINQ queries and are evaluated only when
            // something enumerates them.
            var availablePromotions = selfscanItem.AvailablePromotions.Select(promo => new AvailablePromotion(promo.Id, promo.ShortDescription, promo.LongDescription));
            var activatedPromotions = selfscanItem.ActivatedPromotions.Select(promo => new ActivatedPromotion(promo.Promotion.Id, promo.Promotion.ShortDescription, promo.Promotion.LongDescription,
                                                                                                                        promo.Discount, promo.Points));
            var attr = ItemAttributesMapper.Map(selfscanItem.Attributes, ageRequired);
            // Message ids come from the ItemMessage attribute, not from a separate field of the
            // item.
            var messages = GetItemMessages(selfscanItem.Attributes);
            // Price copies all eight figures from the selfscan price in constructor order. The
            // deposit is mapped only when present, because DepositMapper throws on null.
            var item = ItemFactory.Create(
                selfscanItem.Id,
                selfscanItem.ScanEntry.Barcode.BarcodeString,
                selfscanItem.ScanEntry.Quantity,
                selfscanItem.ShortDescription,
                selfscanItem.LongDescription,
                selfscanItem.Department,
                selfscanItem.UnitPrice,
                new Price(
                    selfscanItem.Price.GrossPrice,
                    selfscanItem.Price.NetPrice,
                    selfscanItem.Price.Deposit,
                    selfscanItem.Price.ItemDiscount,
                    selfscanItem.Price.LiquidationDiscount,
                    selfscanItem.Price.PromotionDiscount,
                    selfscanItem.Price.ItemPoints,
                    selfscanItem.Price.PromotionPoints),
                attr,
                selfscanItem.Deposit != null ? DepositMapper.Map(selfscanItem.Deposit) : null,
                messages,
                availablePromotions,
                activatedPromotions,
                additionalItemInfo);

            // Caching under the barcode string lets MapViewItem recover this info later, when it
            // only has the selfscan item.
            ItemAdditionalDataCache.AddAdditionalInformation(selfscanItem.ScanEntry.Barcode.BarcodeString, additionalItemInfo);
            return item;
        }

        /// <summary>
        /// Values that do not parse as integers are skipped, and repeated ids are kept once. For
        /// example, values "12", "x", "12" give a single entry for 12. Without the attribute the
        /// result is an empty dictionary.
        /// </summary>
        private static Dictionary<int, ItemMessage> GetItemMessages(ReadOnlyAttributeCollection attributes)
        {
            var returnItemMessages = new Dictionary<int, ItemMessage>();
            if (attributes.TryGetAttribute("ItemMessage", out var messageIds))
            {
                foreach (var key in messageIds.GetValues<string>())
                {
                    if (int.TryParse(key, out var id))
                    {
                        if (!returnItemMessages.Keys.Contains(id))
                        {
                            returnItemMessages.Add(id, new ItemMessage(id));
                        }
                    }
                }
            }
            return returnItemMessages;
        }

        public static Item GetAddedItemFromTicket(Barcode barcode, Velrenia.Selfscan.ITicket ticket, MyScan.Core.Baskets.Data.AdditionalItemInfo additionalItemInfo, byte ageRequirementForAddedItems)
        {
            // The barcode is expected to match a ticket item. When several items match, the last
            // one, which is the most recently added, is mapped with the given age requirement.
            var itemBeingScanned = ticket.Items.LastOrDefault(i => i.ScanEntry.Barcode.AimString == barcode.AimString); // Latest added item
            return Map(itemBeingScanned, additionalItemInfo, ageRequirementForAddedItems);
        }

        /// <summary>
        /// Uses the same selection as GetAddedItemFromTicket but returns only the scan entry
        /// instead of mapping the item.
        /// </summary>
        public static Velrenia.Selfscan.ScanEntry GetAddedItemScanEntryFromTicket(Barcode barcode, Velrenia.Selfscan.ITicket ticket, MyScan.Core.Baskets.Data.AdditionalItemInfo additionalItemInfo)
        {
            var itemBeingScanned = ticket.Items.LastOrDefault(i => i.ScanEntry.Barcode.AimString == barcode.AimString); // Latest added item
            return itemBeingScanned.ScanEntry;
        }

        public static IEnumerable<ViewItem> MapViewItems(IBasketView basketView, IEnumerable<DisplayItem> displayItems)
        {
            var viewItems = new List<ViewItem>();

            foreach (DisplayItem displayItem in displayItems)
            {
                // Skips display items that have no items, and skips those whose main item has
                // Visible set to false. A missing Visible attribute counts as visible. The count
                // is checked first, so MainItem is never read on an empty display item.
                if (displayItem.Items.Count == 0 || !displayItem.MainItem.Attributes.GetValueOrDefault("Visible", true))
                    continue;

                viewItems.Add(MapViewItem(basketView, displayItem));
            }

            return viewItems;
        }

        private static ViewItem MapViewItem(IBasketView basketView, Velrenia.Selfscan.View.DisplayItem selfscanDisplayItem)
        {
            var items = new List<Item>();

            foreach (var lItem in selfscanDisplayItem.Items)
            {
                // Looks up the info stored when this barcode was first mapped.
                var additionalItemInfo = ItemAdditionalDataCache.GetAdditionalItemInfo(lItem.ScanEntry.Barcode.BarcodeString);
                //Summary has to have 0 as age requirement otherwise the customer will be asked to verify age after a scan. 
                //When the customer has verified the age the x of three dilema should occur.
                items.Add(Map(lItem, additionalItemInfo, 0));
            }

            // The container is optional and stays null when the display item has none.
            var container = selfscanDisplayItem.ContainerItem != null ? MapItemContainer(selfscanDisplayItem.ContainerItem) : null;
            return MyScan.Core.Baskets.View.ViewItemFactory.Create(basketView, selfscanDisplayItem.Id, items, container);
        }

        /// <summary>
        /// Identity and descriptions come from the snapshot's main item, but the price comes from
        /// the snapshot itself.
        /// </summary>
        private static Container MapItemContainer(SnapshotItem selfscanContainerItem)
        {
            var container = new Container(selfscanContainerItem.MainItem.Identity,
                                          selfscanContainerItem.MainItem.ShortDescription, 
                                          selfscanContainerItem.MainItem.LongDescription,
                                          new Price(
                                              selfscanContainerItem.Price.GrossPrice,
                                              selfscanContainerItem.Price.NetPrice,
                                              selfscanContainerItem.Price.Deposit,
                                              selfscanContainerItem.Price.ItemDiscount,
                                              selfscanContainerItem.Price.LiquidationDiscount,
                                              selfscanContainerItem.Price.PromotionDiscount,
                                              selfscanContainerItem.Price.ItemPoints,
                                              selfscanContainerItem.Price.PromotionPoints));
            return container;
        }
    }
}
