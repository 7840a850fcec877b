/*
 * A promotion that has been applied, adding the discount amount and the points it gave to the base
 * id and descriptions.
 */
namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class ActivatedPromotion : Promotion
  {
    internal ActivatedPromotion(
      string id,
      string shortDescription,
      string longDescription,
      decimal discount,
      int points) : base(id, shortDescription, longDescription)
    {
      Discount = discount;
      Points = points;
    }

    public decimal Discount { get; }

    public int Points { get; }
  }
}
