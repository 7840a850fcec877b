/*
 * An immutable record of a container's barcode, descriptions and price; barcode and price must not
 * be null, while the descriptions may be. ViewItem can carry one.
 */
using System;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class Container
  {
    internal Container(
      string barcode,
      string shortDescription,
      string longDescription,
      Price price)
    {
      Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));
      ShortDescription = shortDescription;
      LongDescription = longDescription;
      Price = price ?? throw new ArgumentNullException(nameof(price));
    }

    public string Barcode { get; }

    public string ShortDescription { get; }

    public string LongDescription { get; }

    public Price Price { get; }
  }
}
