/*
 * Builds a summary of a group of items that cannot change after construction. The constructor
 * copies the items, takes the barcode and descriptions from the first item, counts the items two
 * ways and hands every item's price to one Price. All setters are private and are called only from
 * the constructor. Quantity counts every item, while DisplayQuantity skips items whose boolean
 * attribute is set to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan.View
{
    public class SnapshotItem
    {
        private ItemType itemType;
        private Item mainItem;
        private string barcode;

        private int quantity;
        private int displayQuantity;
        private Price price;
        private string shortDescription;
        private string longDescription;
        private IList<Item> items;
        public SnapshotItem(ItemType itemType, IEnumerable<Item> items)
        {
            // The input is copied into a new list and wrapped read-only, so later changes to the
            // caller's sequence do not reach Items.
            IList<Item> itemList = new List<Item>(items).AsReadOnly();
            SetItems(itemList);

            SetQuantity(Items.Count);
            SetItemType(itemType);
            int itemQuantity = 0;

            List<Price> prices = new List<Price>();

            // With no items, MainItem, Barcode and both descriptions stay null, DisplayQuantity
            // stays 0 and Price is built from an empty list.
            if (Items.Count > 0)
            {

                // The first item stands for the group, so its ScanEntry and Barcode must be
                // non-null or a NullReferenceException is thrown.
                SetMainItem(Items[0]);
                SetBarcode(MainItem.ScanEntry.Barcode.BarcodeString);
                SetShortDescription(MainItem.ShortDescription);
                SetLongDescription(MainItem.LongDescription);

                foreach (Item item in Items)
                {
                    prices.Add(item.Price);
                    // The attribute is read with a default of true, so only an explicit false
                    // leaves an item out; three items with one false give Quantity 3 and
                    // DisplayQuantity 2.
                    if (item.Attributes.GetValueOrDefault<bool>(ResourceStringDecoder.DecodeString(-1348424751), true))
                    {
                        itemQuantity++;
                    }
                }
            }
            SetDisplayQuantity(itemQuantity);
            // The prices are collected in item order and passed together to the Price constructor.
            SetPrice(new Price(prices));
        }
        public ItemType ItemType
        {
            get
            {
                return itemType;
            }
        }

        private void SetItemType(ItemType x)
        {
            itemType = x;
        }

        public Item MainItem
        {
            get
            {
                return mainItem;
            }
        }

        private void SetMainItem(Item x)
        {
            mainItem = x;
        }

        public string Barcode
        {
            get
            {
                return barcode;
            }
        }

        private void SetBarcode(string x)
        {
            barcode = x;
        }

        public int Quantity
        {
            get
            {
                return quantity;
            }
        }

        private void SetQuantity(int x)
        {
            quantity = x;
        }

        public int DisplayQuantity
        {
            get
            {
                return displayQuantity;
            }
        }

        private void SetDisplayQuantity(int x)
        {
            displayQuantity = x;
        }

        public Price Price
        {
            get
            {
                return price;
            }
        }

        private void SetPrice(Price x)
        {
            price = x;
        }

        public string ShortDescription
        {
            get
            {
                return shortDescription;
            }
        }

        private void SetShortDescription(string x)
        {
            shortDescription = x;
        }

        public string LongDescription
        {
            get
            {
                return longDescription;
            }
        }

        private void SetLongDescription(string x)
        {
            longDescription = x;
        }

        public IList<Item> Items
        {
            get
            {
                return items;
            }
        }

        private void SetItems(IList<Item> x)
        {
            items = x;
        }
    }
}
