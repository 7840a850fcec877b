/*
 * Holds one line's price breakdown: gross and net price, three kinds of discount, and item and
 * promotion points. The setters are internal, so derived types such as WorkPrice can adjust these
 * values during calculation while other code can only read them.
 */
namespace Selfscan.Tickets.View {
  using Newtonsoft.Json;

  public abstract class PriceBase {
    internal PriceBase(
      decimal grossPrice,
      decimal netPrice,
      decimal itemDiscount,
      decimal liquidationDiscount,
      decimal promotionDiscount,
      int itemPoints,
      int promotionPoints)
    {
      this.GrossPrice = grossPrice;
      this.NetPrice = netPrice;
      this.ItemDiscount = itemDiscount;
      this.LiquidationDiscount = liquidationDiscount;
      this.PromotionDiscount = promotionDiscount;
      this.ItemPoints = itemPoints;
      this.PromotionPoints = promotionPoints;
    }

    public decimal GrossPrice { get; internal set; }
    public decimal ItemDiscount { get; internal set; }
    public decimal LiquidationDiscount { get; internal set; }
    public decimal PromotionDiscount { get; internal set; }
    public decimal NetPrice { get; internal set; }

    public int ItemPoints { get; internal set; }
    public int PromotionPoints { get; internal set; }
  }
}
