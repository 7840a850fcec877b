/*
 * Holds a ticket's totals: item count, gross, net and deposit totals, three discount sums, points
 * and expiry. It is built either from explicit values or as a copy of another ticket. Totals,
 * discounts and points have internal setters and can be adjusted later, while NumberOfItems,
 * DepositTotal and Expires are fixed once constructed.
 */
using System;

namespace Selfscan.Tickets.View {
  public abstract class TicketBase {
    /// <summary>
    /// Copies every total one field at a time, so the new ticket starts equal to source; a null
    /// source throws a NullReferenceException.
    /// </summary>
    internal TicketBase(TicketBase source) {
      this.NumberOfItems = source.NumberOfItems;
      this.GrossTotal = source.GrossTotal;
      this.NetTotal = source.NetTotal;
      this.DepositTotal = source.DepositTotal;
      this.ItemDiscount = source.ItemDiscount;
      this.LiquidationDiscount = source.LiquidationDiscount;
      this.PromotionDiscount = source.PromotionDiscount;
      this.Points = source.Points;
      this.Expires = source.Expires;
    }

    internal TicketBase(int numberOfItems, decimal grossTotal, decimal netTotal, decimal depositTotal, decimal itemDiscount, decimal liquidationDiscount, decimal promotionDiscount, int points, DateTime expires) {
      this.NumberOfItems = numberOfItems;
      this.GrossTotal = grossTotal;
      this.NetTotal = netTotal;
      this.DepositTotal = depositTotal;
      this.ItemDiscount = itemDiscount;
      this.LiquidationDiscount = liquidationDiscount;
      this.PromotionDiscount = promotionDiscount;
      this.Points = points;
      this.Expires = expires;
    }

    public int NumberOfItems { get; private set; }
    public decimal GrossTotal { get; internal set; }
    public decimal NetTotal { get; internal set; }
    public decimal DepositTotal { get; private set; }
    public decimal ItemDiscount { get; internal set; }
    public decimal LiquidationDiscount { get; internal set; }
    public decimal PromotionDiscount { get; internal set; }
    public int Points { get; internal set; }
    public DateTime Expires { get; private set; }
  }
}
