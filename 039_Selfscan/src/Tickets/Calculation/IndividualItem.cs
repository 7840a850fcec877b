/*
 * Expands one scan record into a flat, read-only list of per-unit items for promotion matching.
 * Each unit of the quantity yields the main item and its deposits, then every additional item with
 * its deposits; the container and its deposits are added once after the loop. Each entry records
 * its type, parent and underlying Item, and the explicit interface members expose that Item's
 * definition and intermediate price to promotions. Example: quantity 2, a main item with one
 * deposit and one additional item without deposits gives 6 entries, plus the container if present.
 */
using System.Collections.Generic;
using Selfscan.Attributes;
using Selfscan.Items;
using Selfscan.Promotions;

namespace Selfscan.Tickets.Calculation
{
    internal sealed class IndividualItem : IPromotionItem, IPromotionItemProperties
    {
        private readonly IList<IPromotionMatch> promotions;
        
        internal IndividualItem(ScanRecord scanRecord, ItemType type, IndividualItem parent, Item item)
        {
            ScanRecord = scanRecord;
            Type = type;
            // Main items keep the scanned barcode string and the barcode's referrer; every derived
            // item uses its definition's identity for both.
            if (type == ItemType.MainItem)
            {
                Barcode = scanRecord.ScannedBarcode.ScanData.BarcodeString;
                Identity = scanRecord.ScannedBarcode.Referrer;
            }
            else
            {
                Barcode = item.Definition.Identity;
                Identity = item.Definition.Identity;
            }
            Parent = parent;
            Item = item;
            promotions = new List<IPromotionMatch>();
        }

        #region IPromotionItemProperties

        ItemAttributeCollection IPromotionItemProperties.Attributes { get { return Item.Attributes; } }
        string IPromotionItemProperties.Department { get { return Item.Definition.Department; } }
        string IPromotionItemProperties.ReferenceId { get { return Item.Definition.Id; } }
        /// <summary>
        /// These read Item.IntermediatePrice, so it has to be set before promotions query the item.
        /// </summary>
        PromotionTypes IPromotionItemProperties.ParticipateInPromotions { get { return Item.IntermediatePrice.ParticipateInPromotions; } }
        PromotionTypes IPromotionItemProperties.CountTowardsSubtotalFor { get { return Item.IntermediatePrice.CountTowardsSubtotalFor; } }
        decimal IPromotionItemProperties.PrePromotionPrice { get { return Item.IntermediatePrice.PrePromotionPrice.NetPrice; } }
        IList<IPromotion> IPromotionItem.AvailablePromotions { get { return Item.AvailablePromotions; } }

        #endregion

        internal string Barcode { get; private set; }
        public string Identity { get; private set; }
        internal ScanRecord ScanRecord { get; private set; }
        internal ItemType Type { get; private set; }
        internal IndividualItem Parent { get; private set; }
        internal Item Item { get; private set; }

        /// <summary>
        /// Starts empty; the list itself is handed out, so matches added through it stay attached
        /// to this item.
        /// </summary>
        public IList<IPromotionMatch> Promotions
        {
            get { return promotions; }
        }

        internal static IList<IndividualItem> CreateIndividualItems(ScanRecord record)
        {
            List<IndividualItem> result = new List<IndividualItem>();

            // A quantity of zero or less adds no main or additional items, yet the container below
            // is still added.
            for (int i = 0; i < record.Quantity; i++)
            {
                //Main item
                IndividualItem mainItem = new IndividualItem(record, ItemType.MainItem, null, record.Item);
                result.Add(mainItem);
                result.AddRange(CreateDepositItems(record, mainItem));

                //Additional items
                foreach (Item additionalItem in record.AdditionalItems)
                {
                    IndividualItem additional = new IndividualItem(record, ItemType.AdditionalItem, mainItem, additionalItem);
                    result.Add(additional);
                    result.AddRange(CreateDepositItems(record, additional));
                }
            }
            
            //Container items
            Item container = record.Container;
            if (container != null)
            {
                IndividualItem containerItem = new IndividualItem(record, ItemType.Container, null, container);
                result.Add(containerItem);
                result.AddRange(CreateDepositItems(record, containerItem));
            }
            return result.AsReadOnly();
        }

        /// <summary>
        /// Yielded lazily but consumed at once by AddRange. Deposits of a container are
        /// ContainerDeposit and all others are ItemDeposit, each with the given item as parent.
        /// </summary>
        private static IEnumerable<IndividualItem> CreateDepositItems(ScanRecord record, IndividualItem item)
        {
            ItemType depositType;
            if (item.Type == ItemType.Container)
            {
                depositType = ItemType.ContainerDeposit;
            }
            else
            {
                depositType = ItemType.ItemDeposit;
            }

            foreach (Item deposit in item.Item.DepositItems)
            {
                yield return new IndividualItem(record, depositType, item, deposit);
            }
        }
    }
}
