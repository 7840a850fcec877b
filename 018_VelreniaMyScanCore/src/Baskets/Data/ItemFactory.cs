/*
 * A static helper that builds an Item from the same fourteen values the Item constructor takes,
 * passed in the same order, so the checks and defaults of AbstractItem apply unchanged. It gives
 * code inside the assembly one place to create items.
 */
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  internal static class ItemFactory
  {
    public static Item Create(
      string id,
      string barcode,
      int quantity,
      string shortDescription,
      string longDescription,
      string department,
      decimal unitPrice,
      Price price,
      ItemAttributes attributes,
      Deposit deposit,
      IReadOnlyDictionary<int, ItemMessage> messages,
      IEnumerable<AvailablePromotion> availablePromotions,
      IEnumerable<ActivatedPromotion> activatedPromotions,
      AdditionalItemInfo additionalItemInfo)
    {
      return new Item(id, barcode, quantity, shortDescription, longDescription, department, unitPrice, price, attributes, deposit, messages, availablePromotions, activatedPromotions, additionalItemInfo);
    }
  }
}
