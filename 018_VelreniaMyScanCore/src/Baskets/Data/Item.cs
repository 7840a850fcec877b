/*
 * The concrete basket item type: it adds nothing to AbstractItem and forwards every argument
 * unchanged, so all checks and defaults come from the base constructor. Its constructor is
 * internal, so instances are created inside the assembly, for example through ItemFactory.
 */
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class Item : AbstractItem
  {
    internal Item(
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
      : base(id, barcode, quantity, shortDescription, longDescription, department, unitPrice, price, attributes, deposit, messages, availablePromotions, activatedPromotions, additionalItemInfo)
    {
    }
  }
}
