using System;
using System.Collections.Generic;

using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Represents an item that has been scanned.
    /// </summary>
    public sealed class Item : IEquatable<Item>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Item"/> class.
        /// </summary>
        /// <param name="scanEntry">The scan entry.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="unitPrice">The unit price.</param>
        /// <param name="isDistinctItem">Whether the item has been scanned individually as opposed to being deposited.</param>
        /// <param name="price">The price.</param>
        /// <param name="deposit">The deposit.</param>
        /// <param name="shortDescription">The short description.</param>
        /// <param name="longDescription">The long description.</param>
        /// <param name="department">The department.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="identity">The identity.</param>
        /// <param name="availablePromotions">The available promotions.</param>
        /// <param name="activatedPromotions">The activated promotions.</param>
        public Item(ScanEntry scanEntry, ItemType itemType, string productId, decimal unitPrice, bool isDistinctItem, Price price, Item deposit, string shortDescription, string longDescription, string department, ReadOnlyAttributeCollection attributes, string identity, IEnumerable<Promotion> availablePromotions, IEnumerable<ActivatedPromotion> activatedPromotions)
            : this(scanEntry, itemType, UniqueIdGenerator.CreateUniqueId(), productId, unitPrice, isDistinctItem, price, deposit, shortDescription, longDescription, department, attributes, identity, availablePromotions, activatedPromotions)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Item"/> class.
        /// </summary>
        /// <param name="scanEntry">The scan entry.</param>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="id">The id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="unitPrice">The unit price.</param>
        /// <param name="isDistinctItem">Whether the item has been scanned individually as opposed to being deposited.</param>
        /// <param name="price">The price.</param>
        /// <param name="deposit">The deposit.</param>
        /// <param name="shortDescription">The short description.</param>
        /// <param name="longDescription">The long description.</param>
        /// <param name="department">The department.</param>
        /// <param name="attributes">The attributes.</param>
        /// <param name="identity">The identity.</param>
        /// <param name="availablePromotions">The available promotions.</param>
        /// <param name="activatedPromotions">The activated promotions.</param>
        /// <exception cref="System.ArgumentNullException">
        /// </exception>
        public Item(ScanEntry scanEntry, ItemType itemType, string id, string productId, decimal unitPrice, bool isDistinctItem, Price price, Item deposit, string shortDescription, string longDescription, string department, ReadOnlyAttributeCollection attributes, string identity, IEnumerable<Promotion> availablePromotions, IEnumerable<ActivatedPromotion> activatedPromotions)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (productId == null)
            {
                throw new ArgumentNullException(nameof(productId));
            }

            this.ScanEntry = scanEntry;
            this.ItemType = itemType;
            this.Id = id;
            this.ProductId = productId;
            this.UnitPrice = unitPrice;
            this.Price = price;
            this.Deposit = deposit;
            this.ShortDescription = shortDescription;
            this.LongDescription = longDescription;
            this.Department = department;
            this.Attributes = attributes;
            this.Identity = identity;
            this.AvailablePromotions = new List<Promotion>(availablePromotions).AsReadOnly();
            this.ActivatedPromotions = new List<ActivatedPromotion>(activatedPromotions).AsReadOnly();
            this.IsDistinctItem = isDistinctItem;
        }

        /// <summary>
        /// Gets the data that has been scanned or otherwise entered relating to this item.
        /// </summary>
        public ScanEntry ScanEntry { get; private set; }

        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        public ItemType ItemType { get; private set; }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the product id.
        /// </summary>
        public string ProductId { get; private set; }

        /// <summary>
        /// Gets the deposit.
        /// </summary>
        public Item Deposit { get; private set; }

        /// <summary>
        /// Gets the unit price.
        /// </summary>
        public decimal UnitPrice { get; private set; }

        /// <summary>
        /// Gets the price.
        /// </summary>
        public Price Price { get; private set; }

        /// <summary>
        /// Gets the short description.
        /// </summary>
        public string ShortDescription { get; private set; }

        /// <summary>
        /// Gets the long description.
        /// </summary>
        public string LongDescription { get; private set; }

        /// <summary>
        /// Gets the department.
        /// </summary>
        public string Department { get; private set; }

        /// <summary>
        /// Gets the attributes for this item.  Examples of attributes include: image lookup code for the item, legal age requirements, weight requirement.  
        /// </summary>
        public ReadOnlyAttributeCollection Attributes { get; private set; }

        /// <summary>
        /// Gets the identity attribute as defined by Visitor Session State Attribute. 
        /// </summary>
        public string Identity { get; private set; }

        /// <summary>
        /// Gets the collection of available promotions.
        /// </summary>
        /// <value>
        /// The available promotions.
        /// </value>
        public IList<Promotion> AvailablePromotions { get; private set; }

        /// <summary>
        /// Gets the activated promotions.
        /// </summary>
        /// <value>
        /// The activated promotions.
        /// </value>
        public IList<ActivatedPromotion> ActivatedPromotions { get; private set; }

        /// <summary>
        /// Gets whether the item has been scanned individually as opposed to being deposited.
        /// </summary>
        public bool IsDistinctItem { get; private set; }

        /// <summary>
        /// Determines whether the specified <see cref="Item"/> is equal to this instance, except for its identity columns.
        /// </summary>
        /// <param name="other">An <see cref="object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Item other)
        {
            if (other == null)
            {
                return false;
            }

            // check if they match in terms of identity
            if (!other.ProductId.Equals(this.ProductId, StringComparison.Ordinal))
            {
                return false;
            }

            // check so that they match the important data (prices and product ids), excluding personal data
            if (other.ItemType != this.ItemType)
            {
                return false;
            }

            if (other.UnitPrice != this.UnitPrice)
            {
                return false;
            }

            if (other.Price.GrossPrice != this.Price.GrossPrice)
            {
                return false;
            }

            if (other.Price.ItemDiscount != this.Price.ItemDiscount)
            {
                return false;
            }

            if (other.Price.LiquidationDiscount != this.Price.LiquidationDiscount)
            {
                return false;
            }

            return true;
        }
    }
}
