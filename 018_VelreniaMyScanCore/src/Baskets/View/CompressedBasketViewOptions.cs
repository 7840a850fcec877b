/*
 * Two settable switches for a compressed basket view, both off by default.
 */
namespace Velrenia.MyScan.Core.Baskets.View
{
  public sealed class CompressedBasketViewOptions
  {
    public bool GroupPromotionItems { get; set; } = false;

    public bool IntegrateContainers { get; set; } = false;
  }
}
