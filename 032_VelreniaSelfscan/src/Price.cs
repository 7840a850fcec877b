using System.Collections.Generic;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Represents the price of an item or the sum of the prices of several items.
    /// </summary>
    public sealed class Price
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Price"/> class.
        /// </summary>
        /// <param name="grossPrice">The gross price.</param>
        /// <param name="deposit">The deposit.</param>
        /// <param name="netPrice">The net price, the amount to pay.</param>
        /// <param name="itemDiscount">The item discount.</param>
        /// <param name="liquidationDiscount">The liquidation discount.</param>
        /// <param name="promotionDiscount">The promotion discount.</param>
        /// <param name="itemPoints">The item points.</param>
        /// <param name="promotionPoints">The promotion points.</param>
        public Price(decimal grossPrice, decimal deposit, decimal netPrice, decimal itemDiscount, decimal liquidationDiscount, decimal promotionDiscount, int itemPoints, int promotionPoints)
        {
            this.GrossPrice = grossPrice;
            this.Deposit = deposit;
            this.NetPrice = netPrice;
            this.ItemDiscount = itemDiscount;
            this.LiquidationDiscount = liquidationDiscount;
            this.PromotionDiscount = promotionDiscount;
            this.ItemPoints = itemPoints;
            this.PromotionPoints = promotionPoints;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Price"/> class with the sum of the given prices.
        /// </summary>
        /// <param name="prices">The prices to add up.</param>
        public Price(IEnumerable<Price> prices)
        {
            foreach (Price price in prices)
            {
                this.GrossPrice += price.GrossPrice;
                this.Deposit += price.Deposit;
                this.NetPrice += price.NetPrice;
                this.ItemDiscount += price.ItemDiscount;
                this.LiquidationDiscount += price.LiquidationDiscount;
                this.PromotionDiscount += price.PromotionDiscount;
                this.ItemPoints += price.ItemPoints;
                this.PromotionPoints += price.PromotionPoints;
            }
        }

        /// <summary>
        /// Gets the gross price.
        /// </summary>
        public decimal GrossPrice { get; private set; }

        /// <summary>
        /// Gets the deposit.
        /// </summary>
        public decimal Deposit { get; private set; }

        /// <summary>
        /// Gets the net price.
        /// </summary>
        public decimal NetPrice { get; private set; }

        /// <summary>
        /// Gets the item discount.
        /// </summary>
        public decimal ItemDiscount { get; private set; }

        /// <summary>
        /// Gets the liquidation discount.
        /// </summary>
        public decimal LiquidationDiscount { get; private set; }

        /// <summary>
        /// Gets the promotion discount.
        /// </summary>
        public decimal PromotionDiscount { get; private set; }

        /// <summary>
        /// Gets the item points.
        /// </summary>
        public int ItemPoints { get; private set; }

        /// <summary>
        /// Gets the promotion points.
        /// </summary>
        public int PromotionPoints { get; private set; }

        /// <summary>
        /// Gets the sum of the item, liquidation and promotion discounts.
        /// </summary>
        public decimal TotalDiscount
        {
            get { return this.ItemDiscount + this.LiquidationDiscount + this.PromotionDiscount; }
        }
    }
}
