using System;
using System.Collections.Generic;
using System.Diagnostics;
using static Selfscan.Items.ItemType;

namespace Selfscan.Tickets.View
{

    /// <summary>
    /// Represents the price information of an item in the shopping ticket snapshot.
    /// </summary>
    [DebuggerDisplay("{NetPrice}")]
    public sealed class SnapshotPrice : PriceBase
    {

        #region Constructors

        /// <summary>
        /// Create a snapshot shopping ticket item price.
        /// </summary>
        /// <param name="grossPrice">The shopping ticket item gross price.</param>
        /// <param name="netPrice">The shopping ticket item net price.</param>
        /// <param name="itemDiscount">The shopping ticket item discount.</param>
        /// <param name="liquidationDiscount">The shopping ticket item liquidation discount.</param>
        /// <param name="promotionDiscount">The shopping ticket item promotion discount.</param>
        /// <param name="deposit">The shopping ticket item deposit.</param>
        /// <param name="itemPoints">The shopping ticket item points.</param>
        /// <param name="promotionPoints">The shopping ticket item promotion points.</param>
        /// <param name="promotions">The promotions applied to the item.</param>
        public SnapshotPrice(decimal grossPrice, decimal netPrice, decimal itemDiscount, decimal liquidationDiscount, decimal promotionDiscount, decimal deposit, int itemPoints, int promotionPoints, IEnumerable<SnapshotPromotion> promotions) : base(grossPrice, netPrice, itemDiscount, liquidationDiscount, promotionDiscount, itemPoints, promotionPoints)
        {
            Deposit = deposit;
            Promotions = new List<SnapshotPromotion>(promotions).AsReadOnly();
        }

        #endregion

        #region Internal static Members

        internal static SnapshotPrice FromWorkItem(WorkItem item)
        {
            decimal grossPrice, deposit;

            switch (item.ItemType)
            {
                case ItemDeposit:
                    grossPrice = decimal.Zero;
                    deposit = item.Price.GrossPrice;
                    break;
                case ContainerDeposit:
                    grossPrice = decimal.Zero;
                    deposit = item.Price.GrossPrice;
                    break;
                default:
                    grossPrice = item.Price.GrossPrice;
                    deposit = decimal.Zero;
                    break;
            }

            var promotions = new List<SnapshotPromotion>(item.Price.Promotions.Count);
            foreach (WorkPromotion promotion in item.Price.Promotions) { promotions.Add(new SnapshotPromotion(promotion)); }

            return new SnapshotPrice(grossPrice, item.Price.NetPrice, item.Price.ItemDiscount, item.Price.LiquidationDiscount, item.Price.PromotionDiscount, deposit, item.Price.ItemPoints, item.Price.PromotionPoints, promotions);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the deposit.
        /// </summary>
        public decimal Deposit { get; internal set; }

        /// <summary>
        /// Get the promotions applied to the item.
        /// </summary>
        public IList<SnapshotPromotion> Promotions { get; private set; }

        #endregion

    }

}
