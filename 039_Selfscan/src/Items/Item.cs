/*
 * Builds a priced item from a definition and its attributes: deposit definitions become child
 * items, an IntermediatePrice is created for the item, and the promotions that may apply are
 * fetched from the CalculationContext up front. The promotion engine reads the item through
 * explicit IPromotionItemProperties members that forward to Definition and IntermediatePrice.
 */
using System;
using System.Collections.Generic;
using Selfscan.Attributes;
using Selfscan.Barcodes;
using Selfscan.Promotions;
using Selfscan.Tickets.Calculation;

namespace Selfscan.Items
{
    /// <summary>
    /// Full item with intermediate price result
    /// </summary>
    public sealed class Item : IPromotionItemProperties
    {
        /// <summary>
        /// Uses the definition's own deposit list; the private overload exists so deposits can be
        /// built with an empty one.
        /// </summary>
        internal Item(CalculationContext context, ItemDefinition definition, ItemAttributeCollection attributes)
            : this(context, definition, attributes, definition.DepositItems)
        {
        }

        private Item(CalculationContext context, ItemDefinition definition, ItemAttributeCollection attributes, ItemDefinition[] depositDefinitions)
        {
            this.Definition = definition;
            this.Attributes = attributes;
            var depositItems = new List<Item>();
            foreach (var depositDefinition in depositDefinitions)
            {
                var depositAttributes = new ItemAttributeCollection(depositDefinition.Attributes);
                // Each deposit gets a fresh attribute collection from its own definition, not the
                // parent's barcode attributes, and an empty deposit array, so nesting stops after
                // one level even if a deposit definition lists deposits of its own.
                depositItems.Add(new Item(context, depositDefinition, depositAttributes, new ItemDefinition[] { }));
            }
            this.DepositItems = depositItems.AsReadOnly();
            // The item is passed in only after Definition, Attributes and DepositItems are
            // assigned; moving this line earlier would hand over an item with those still null.
            this.IntermediatePrice = new IntermediatePrice(context, this);
            // Promotions are skipped, leaving an empty list, only for an invisible item whose
            // attributes carry a MixedCratePrice key; any visible item, or one without that key,
            // is looked up.
            if (attributes.Visible || !attributes.ContainsKey("MixedCratePrice"))
            {
                var availablePromotions = new List<IPromotion>(context.GetAvailablePromotions(this)).AsReadOnly();
                this.AvailablePromotions = availablePromotions;
            }
            else
            {
                var availablePromotions = new List<IPromotion>().AsReadOnly();
                this.AvailablePromotions = availablePromotions;
            }
            // Any one of Weight, InnerQuantity or SalePrice being present on the attributes marks
            // the item as weighted.
            this.IsWeightedItem = this.Attributes.Weight.HasValue || this.Attributes.InnerQuantity.HasValue || this.Attributes.SalePrice.HasValue;
        }

        string IPromotionItemProperties.Identity
        {
            get
            {
                return this.Definition.Identity;
            }
        }

        public ItemDefinition Definition { get; private set; }

        public ItemAttributeCollection Attributes { get; private set; }

        /// <summary>
        /// Gross pre-promotion price, whereas the PrePromotionPrice offered to promotions below is
        /// the net one.
        /// </summary>
        public decimal GrossSalePrice
        {
            get
            {
                return this.IntermediatePrice.PrePromotionPrice.GrossPrice;
            }
        }

        /// <summary>
        /// If the item was scanned as a weighted item, to expect a weight without pressing any buttons. Irrelevant for (clothing)sizes.
        /// </summary>
        public bool IsWeightedItem { get; private set; }

        /// <summary>
        /// The price broadcastings for this item
        /// </summary>
        [Obsolete("Remove this asap, only used for IgnoreMultiplePriceChanges")]
        internal IList<IPriceModifier> PriceModifiersInternal
        {
            get
            {
                return this.IntermediatePrice.PriceModifiersInternal;
            }
        }

        public IList<Item> DepositItems { get; private set; }

        public IList<IPromotion> AvailablePromotions { get; private set; }

        internal IntermediatePrice IntermediatePrice { get; set; }

        PromotionTypes IPromotionItemProperties.ParticipateInPromotions
        {
            get
            {
                return this.IntermediatePrice.ParticipateInPromotions;
            }
        }

        PromotionTypes IPromotionItemProperties.CountTowardsSubtotalFor
        {
            get
            {
                return this.IntermediatePrice.CountTowardsSubtotalFor;
            }
        }

        string IPromotionItemProperties.Department
        {
            get
            {
                return this.Definition.Department;
            }
        }

        string IPromotionItemProperties.ReferenceId
        {
            get
            {
                return this.Definition.Id;
            }
        }

        decimal IPromotionItemProperties.PrePromotionPrice
        {
            get
            {
                return this.IntermediatePrice.PrePromotionPrice.NetPrice;
            }
        }
    }
}
