using System;
using System.Collections.Generic;
using System.Diagnostics;
using Selfscan.Items;
using Selfscan.Promotions;
using static Selfscan.Items.ItemType;

namespace Selfscan.Tickets.View
{

    /// <summary>
    /// Represents the shopping ticket snapshot for a single Barcode.
    /// </summary>
    [DebuggerDisplay("{ItemType}, {ShortDescription}")]
    public sealed class SnapshotRecord
    {

        #region Constructors

        /// <summary>
        /// Create a new shopping ticket record.
        /// </summary>
        /// <param name="barcode">The item barcode.</param>
        /// <param name="itemType">The item type.</param>
        /// <param name="items">The shopping ticket items.</param>
        /// <param name="containerItems">The shopping ticket container items.</param>
        /// <param name="quantity">The item quantity.</param>
        /// <param name="comparisonQuantity">The item comparison quantity.</param>
        /// <param name="shortDescription">The item half-display description.</param>
        /// <param name="longDescription">The item full-display description.</param>
        /// <param name="price">The item price.</param>
        /// <param name="availablePromotions">The promotions available for the item.</param>
        /// <param name="expires">The UTC expiry date and time of the item.</param>
        public SnapshotRecord(string barcode, ItemType itemType, IEnumerable<MainItem> items, IEnumerable<MainItem> containerItems, int quantity, int comparisonQuantity, string shortDescription, string longDescription, SnapshotPrice price, IEnumerable<IPromotion> availablePromotions, DateTime expires)
        {
            Barcode = barcode;
            ItemType = itemType;
            ShortDescription = shortDescription;
            LongDescription = longDescription;
            Expires = expires;
            Quantity = quantity;
            ComparisonQuantity = comparisonQuantity;
            SnapshotItems = new List<MainItem>(items).AsReadOnly();
            ContainerItems = new List<MainItem>(containerItems).AsReadOnly();
            AvailablePromotions = new List<IPromotion>(availablePromotions).AsReadOnly();
            Price = price;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the shopping ticket barcode.
        /// </summary>
        public string Barcode { get; private set; }

        /// <summary>
        /// Get the shopping ticket item type.
        /// </summary>
        public ItemType ItemType { get; private set; }

        /// <summary>
        /// Get the short item description.
        /// </summary>
        public string ShortDescription { get; private set; }

        /// <summary>
        /// Get the long item description.
        /// </summary>
        public string LongDescription { get; private set; }

        /// <summary>
        /// Get the UTC item expiry time.
        /// </summary>
        public DateTime Expires { get; private set; }

        /// <summary>
        /// Get the snapshot shopping ticket item.
        /// </summary>
        public IList<MainItem> SnapshotItems { get; private set; }

        /// <summary>
        /// Get any container items linked to the snapshot shopping ticket item.
        /// </summary>
        public IList<MainItem> ContainerItems { get; private set; }

        /// <summary>
        /// Get the snapshot item price.
        /// </summary>
        public SnapshotPrice Price { get; private set; }

        public IList<IPromotion> AvailablePromotions { get; private set; }

        public int Quantity { get; internal set; }

        public int ComparisonQuantity { get; internal set; }

        #endregion

    }

}
