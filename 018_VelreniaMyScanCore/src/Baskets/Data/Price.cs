/*
 * An immutable set of price amounts and point counts for an item or a group of items; Sum adds any
 * number of them field by field.
 */
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class Price
  {
    public decimal GrossPrice { get; }

    public decimal NetPrice { get; }

    public decimal Deposit { get; }

    public decimal ItemDiscount { get; }

    public decimal LiquidationDiscount { get; }

    public decimal PromotionDiscount { get; }

    public int Points { get; }

    public int PromotionPoints { get; }

    internal Price(decimal grossPrice,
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

    /// <summary>
    /// Adds each of the eight fields across all prices; a null or empty sequence yields a Price
    /// whose fields are all zero.
    /// </summary>
    internal static Price Sum(IEnumerable<Price> prices)
    {
      var sumGrossPrice = 0.0m;
      var sumNetPrice = 0.0m;
      var sumDeposit = 0.0m;
      var sumItemDiscount = 0.0m;
      var sumLiquidationDiscount = 0.0m;
      var sumPromotionDiscount = 0.0m;
      var sumPoints = 0;
      var sumPromoPoints = 0;

      if (prices != null)
      {
        // Example: gross prices 1.20 and 0.80 with points 3 and 2 give gross 2.00 and points 5;
        // every other field is summed the same way.
        foreach (var price in prices)
        {
          sumGrossPrice += price.GrossPrice;
          sumNetPrice += price.NetPrice;
          sumDeposit += price.Deposit;
          sumItemDiscount += price.ItemDiscount;
          sumLiquidationDiscount += price.LiquidationDiscount;
          sumPromotionDiscount += price.PromotionDiscount;
          // Decimal sums throw OverflowException beyond decimal's range, while the int point sums
          // follow the build's checked or unchecked setting.
          sumPoints += price.Points;
          sumPromoPoints += price.PromotionPoints;
        }
      }

      return new Price(sumGrossPrice, sumNetPrice, sumDeposit, sumItemDiscount, sumLiquidationDiscount, sumPromotionDiscount, sumPoints, sumPromoPoints);
    }
  }
}
