/*
 * Immutable flags and settings for an item, plus a custom string map that is replaced by a shared
 * empty dictionary when none is given.
 */
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class ItemAttributes
  {
    public byte AgeRequired { get; }

    public bool UpdateQuantityAllowed { get; }

    public bool RemoveAllowed { get; }

    public bool AskQuantity { get; }

    public string ScaledPriceCode { get; }

    public bool CountItem { get; }

    public IReadOnlyDictionary<string, string> Custom { get; }

    internal ItemAttributes(
      byte ageRequired, 
      bool updateQuantityAllowed, 
      bool removeAllowed, 
      bool askQuantity, 
      string scaledPriceCode, 
      bool countItem, 
      IReadOnlyDictionary<string, string> custom)
    {
      AgeRequired = ageRequired;
      UpdateQuantityAllowed = updateQuantityAllowed;
      RemoveAllowed = removeAllowed;
      AskQuantity = askQuantity;
      ScaledPriceCode = scaledPriceCode;
      CountItem = countItem;
      // Every instance built without a custom map shares the one static empty dictionary.
      Custom = custom ?? _emptyDictionary;
    }

    /// <summary>
    /// Static fields are set when the type initializes, before any constructor can read this one.
    /// </summary>
    private static IReadOnlyDictionary<string, string> _emptyDictionary = new Dictionary<string, string>(0);
  }
}
