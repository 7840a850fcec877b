/*
 * Immutable set of an item's raw price amounts and loyalty points, all given to the constructor.
 * The cart converter fills it with unformatted basket values, so NetPrice here still includes the
 * deposit that the cart item's displayed NetPrice subtracts. The six decimals and two integers
 * must be passed in the constructor's order.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class Price
    {
        public decimal GrossPrice { get; }
        public decimal NetPrice { get; }
        public decimal Deposit { get; }
        public decimal ItemDiscount { get; }
        public decimal LiquidationDiscount { get; }
        public decimal PromotionDiscount { get; }
        public int Points { get; }
        public int PromotionPoints { get; }

        public Price(decimal grossPrice,
                     decimal netPrice,
                     decimal deposit,
                     decimal itemDiscount,
                     decimal liquidationDiscount,
                     decimal promotionDiscount,
                     int points,
                     int promotionPoints)
        {
            GrossPrice = grossPrice;
            NetPrice = netPrice;
            Deposit = deposit;
            ItemDiscount = itemDiscount;
            LiquidationDiscount = liquidationDiscount;
            PromotionDiscount = promotionDiscount;
            Points = points;
            PromotionPoints = promotionPoints;
        }
    }
}
