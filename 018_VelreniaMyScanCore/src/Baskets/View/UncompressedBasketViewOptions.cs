/*
 * One settable switch for an uncompressed basket view, off by default.
 */
namespace Velrenia.MyScan.Core.Baskets.View
{
  public sealed class UncompressedBasketViewOptions
  {
    public bool GroupPromotionItems { get; set; } = false;
  }
}
