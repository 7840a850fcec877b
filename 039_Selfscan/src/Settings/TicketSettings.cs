using System;
using Selfscan.Items;
using Selfscan.Settings.Filters;

namespace Selfscan.Settings
{
    /// <summary>
    /// Ticket calculation and workflow settings
    /// Impacts how the ticket is calculated and which actions are available to the customer.
    /// 
    /// Note that customer-specific settings are also passed through to Ticket, which then
    /// needs to double-map (iterate) as to make customer-specific features generic.
    /// </summary>
    public class TicketSettings
    {
        public TicketSettings()
        {
            this.AllowOverdueItems = false;
            this.AllowNegativePrice = true;
            this.AllowPromotionOnDeposit = false;
            this.ComputePromotions = true;
            this.CountZeroAsNegative = false;
            this.DiscountFilters = new IPriceModifierFilter[] { };
            this.IgnoreMultiplePriceChanges = MultiplePriceChangeBehavior.AllowAnyPriceChange;
            this.PriceCategoryOrder = new PriceCategory[] { PriceCategory.Item, PriceCategory.Promotion, PriceCategory.Liquidation };
            this.PriceFieldDisablesItemDiscounts = false;
            this.PriceTypeOrder = new PriceType[] { PriceType.PriceReplacement, PriceType.PercentagePriceReduction, PriceType.MonetaryPriceReduction };
            this.RoundingFavorCustomer = false;
            this.RoundingMoments = RoundingOpportunity.None;
            this.RoundingUnits = 0.01M;
            this.UnknownItemDescription = null;
            this.CompareMainItemsWithAdditionalItems = true;
            this.MapPreviousPromotionItems = false;
            this.MarkUnknownItemWithAttribute = true;
            this.ExecuteEotPackagingValidation = false;
            this.AllowDuplicationOnMultipacks = false;

        }

        /// <summary>
        /// Allow negative regular item prices (e.g. when a girokaart barcode scanned)
        /// </summary>
        [Obsolete("These settings are Contoso-specific and of a temporary nature.")]
        public bool AllowNegativePrice { get; set; }

        /// <summary>
        /// Allow items with expired best-before date on the ticket
        /// (in that case the item prize WILL be counted, there is no self way of removal afterwards)
        /// </summary>
        public bool AllowOverdueItems { get; set; }

        /// <summary>
        /// Allow liquidation items to be deposits of other items
        /// </summary>
        public bool AllowPromotionOnDeposit { get; set; }

        /// <summary>
        /// Include promotions in ticket calculation.
        /// </summary>
        public bool ComputePromotions { get; set; }

        /// <summary>
        /// At intended/assigned 0.00 regular item prices, allow it
        /// to obtain a negative price like items with negative payment card barcode.
        /// </summary>
        [Obsolete("These settings are Contoso-specific and of a temporary nature.")]
        public bool CountZeroAsNegative { get; set; }

        /// <summary>
        /// Determines the criteria on which to filter promotion definitions of the ticket
        /// </summary>
        public IPriceModifierFilter[] DiscountFilters { get; set; }

        /// <summary>
        /// Ignore multiple price broadcastings of the same type for the same item
        /// </summary>
        [Obsolete("These settings are Contoso-specific and of a temporary nature.")]
        public MultiplePriceChangeBehavior IgnoreMultiplePriceChanges { get; set; }

        /// <summary>
        /// Relative sorting priority of the price categories. For example: item, liquidation, transaction.
        /// </summary>
        public PriceCategory[] PriceCategoryOrder { get; set; }

        /// <summary>
        /// Whether a price field Price Reduction Percentage > Item disables the item discounts in service tickets.
        /// The item with price reduction does not receive the item percentage even if it is enabled.
        /// </summary>
        public bool PriceFieldDisablesItemDiscounts { get; set; }

        /// <summary>
        /// Relative sorting priority of the price modifier types.  For example: promotion, liquidation, transaction.
        /// </summary>
        public PriceType[] PriceTypeOrder { get; set; }

        /// <summary>
        /// Whether pricing should favor the customer (floor) instead of cashRegister (ceil), when rounding is on.
        /// </summary>
        public bool RoundingFavorCustomer { get; set; }

        /// <summary>
        /// Determines at which calculation moments the ticket needs rounding.
        /// </summary>
        public RoundingOpportunity RoundingMoments { get; set; }

        /// <summary>
        /// Determines to what precision calculated values are mutable.
        /// </summary>
        public Decimal RoundingUnits { get; set; }

        /// <summary>
        /// Description to show for unknown articles on the SHOPPING TRIP LIST, if any. (Otherwise not visible, though more visible on legacy calculation replies).
        /// </summary>
        public String UnknownItemDescription { get; set; }

        /// <summary>
        /// Whether SARA compares main items with additional items for eligibility for additional item reductions.
        /// Overrides settings per definition. Should not be true in combination (that would result in worse pricing).
        /// </summary>
        public Boolean CompareMainItemsWithAdditionalItems { get; set; }

        /// <summary>
        /// Whether SARA maps previous promotion item barcoded to new definitions with the same promoid.
        /// It guarantees bipped barcode version availability even if the definitions changed, and can be more user friendly.
        /// </summary>
        [Obsolete]
        public Boolean MapPreviousPromotionItems { get; set; }

        /// <summary>
        /// A specific interpretation of a price type 34.
        /// </summary>
        public Boolean LowestPriceType34ComponentCalculation { get; set; }

        public Boolean MarkUnknownItemWithAttribute { get; set; }

        public Boolean ExecuteEotPackagingValidation { get; set; }

        public bool AllowDuplicationOnMultipacks { get; set; }

        /// <summary>
        /// Creates a new instance of settings with a deep copy of all properties
        /// </summary>
        /// <returns>A copy of this instance</returns>
        public TicketSettings Copy()
        {
            return new TicketSettings
            {
                AllowOverdueItems = this.AllowOverdueItems,
                AllowNegativePrice = this.AllowNegativePrice,
                AllowPromotionOnDeposit = this.AllowPromotionOnDeposit,
                ComputePromotions = this.ComputePromotions,
                CountZeroAsNegative = this.CountZeroAsNegative,
                DiscountFilters = CloneArray(this.DiscountFilters),
                IgnoreMultiplePriceChanges = this.IgnoreMultiplePriceChanges,
                PriceCategoryOrder = CloneArray(this.PriceCategoryOrder),
                PriceFieldDisablesItemDiscounts = this.PriceFieldDisablesItemDiscounts,
                PriceTypeOrder = CloneArray(this.PriceTypeOrder),
                RoundingFavorCustomer = this.RoundingFavorCustomer,
                RoundingMoments = this.RoundingMoments,
                RoundingUnits = this.RoundingUnits,
                UnknownItemDescription = this.UnknownItemDescription,
                CompareMainItemsWithAdditionalItems = this.CompareMainItemsWithAdditionalItems,
                MapPreviousPromotionItems = this.MapPreviousPromotionItems,
                LowestPriceType34ComponentCalculation = this.LowestPriceType34ComponentCalculation,
                MarkUnknownItemWithAttribute = this.MarkUnknownItemWithAttribute,
                ExecuteEotPackagingValidation = this.ExecuteEotPackagingValidation,
                AllowDuplicationOnMultipacks = this.AllowDuplicationOnMultipacks
            };
        }

        private static T[] CloneArray<T>(T[] source)
        {
            var target = new T[source.Length];
            Array.Copy(source, target, source.Length);
            return target;
        }
    }
}
