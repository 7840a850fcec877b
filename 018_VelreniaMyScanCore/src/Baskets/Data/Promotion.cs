/*
 * Base for promotions, holding a required id and two optional description texts that subclasses
 * such as ActivatedPromotion extend.
 */
using System;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  public abstract class Promotion
  {
    protected Promotion(string id, string shortDescription, string longDescription)
    {
      Id = id ?? throw new ArgumentNullException(nameof(id));
      ShortDescription = shortDescription;
      LongDescription = longDescription;
    }

    public string Id { get; }

    public string ShortDescription { get; }

    public string LongDescription { get; }

  }
}
