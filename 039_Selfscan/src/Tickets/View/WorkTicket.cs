/*
 * Builds a ticket's totals from its work lines and ticket-level promotions. Create skips lines
 * whose appearance is ComparedTicket, adds deposits to DepositTotal instead of GrossTotal, and
 * counts only lines whose item attributes mark them as counted. Each ticket promotion then adds
 * its discount and points and lowers the net total. Expiry is the earliest of all lines and
 * promotions, compared lines included.
 */
using System;
using System.Collections.Generic;

namespace Selfscan.Tickets.View {
  using Selfscan.Items;

  internal sealed class WorkTicket : Selfscan.Tickets.View.TicketBase {
    private WorkTicket(List<WorkItem> items, List<WorkPromotion> ticketPromotions, int numberOfItems, decimal grossTotal, decimal netTotal, decimal depositTotal, decimal itemDiscount, decimal liquidationDiscount, decimal promotionDiscount, int points, DateTime expires)
      : base(numberOfItems, grossTotal, netTotal, depositTotal, itemDiscount, liquidationDiscount, promotionDiscount, points, expires) {
      this.Items = items;
      this.TicketPromotions = ticketPromotions;
    }

    internal static WorkTicket Create(List<WorkItem> items, List<WorkPromotion> ticketPromotions) {
      var numberOfItems = 0;
      decimal grossTotal = 0;
      decimal netTotal = 0;
      decimal depositTotal = 0;
      decimal itemDiscount = 0;
      decimal liquidationDiscount = 0;
      decimal promotionDiscount = 0;
      var points = 0;
      var expires = DateTime.MaxValue;

      foreach (var item in items) {
        // The expiry check comes before the appearance filter, so compared lines still shorten the
        // expiry.
        if (expires > item.Expires)
        {
          expires = item.Expires;
        }

        if (item.Appearance != Tickets.Snapshots.ItemAppearance.ComparedTicket) {
          switch (item.ItemType) {
            case ItemType.ItemDeposit:
            case ItemType.ContainerDeposit:
              // Special case: these do not contribute to GrossTotal!
              depositTotal += item.Price.GrossPrice;
              break;
            default:
              grossTotal += item.Price.GrossPrice;
              // Deposit lines are never counted, whatever their attributes.
              if (item.Item.Attributes.CountItem) {
                numberOfItems++;
              }
              break;
          }

          // Net and discount sums include deposit lines, so NetTotal covers deposits while
          // GrossTotal doesn't. Example: an item at gross 2.00 and net 2.00 plus a 0.25 deposit
          // gives GrossTotal 2.00, DepositTotal 0.25 and NetTotal 2.25.
          netTotal += item.Price.NetPrice;
          itemDiscount += item.Price.ItemDiscount;
          liquidationDiscount += item.Price.LiquidationDiscount;
          promotionDiscount += item.Price.PromotionDiscount;

          points += item.Price.ItemPoints;
          points += item.Price.PromotionPoints;
        }
      }

      foreach (var promotion in ticketPromotions) {
        if (expires > promotion.Expires)
        {
          expires = promotion.Expires;
        }

        promotionDiscount += promotion.Discount;
        points += promotion.Points;
        // Ticket promotions belong to no line, so their discount is taken straight off NetTotal
        // here.
        netTotal -= promotion.Discount;
      }

      return new WorkTicket(items, ticketPromotions, numberOfItems, grossTotal, netTotal, depositTotal, itemDiscount, liquidationDiscount, promotionDiscount, points, expires);
    }

    public List<WorkItem> Items { get; private set; }
    public List<WorkPromotion> TicketPromotions { get; private set; }
  }
}
