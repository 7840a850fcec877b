/*
 * Builds one ViewItem from a non-empty group of Items, taking most values from the first item and
 * combining the rest: prices are summed, the highest age requirement is kept and messages are
 * merged by key. The quantity is the number of items, unless the first item is marked as a hybrid
 * offline item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Baskets.View
{
  internal static class ViewItemFactory
  {
    public static ViewItem Create(IBasketView basketView, string id, IEnumerable<Item> items, Container container)
    {
      if (basketView == null)
      {
        throw new ArgumentNullException(nameof(basketView));
      }

      if (id == null)
      {
        throw new ArgumentNullException(nameof(id));
      }

      if (items == null)
      {
        throw new ArgumentNullException(nameof(items));
      }

      // An empty group throws here, so First() below always finds an item.
      if (items.Count() == 0)
      {
        throw new ArgumentException($"The {nameof(items)} collection should contains at least one item", nameof(items));
      }

      var first = items.First();
      var quantity = items.Count();

      // Only the exact key HybridOfflineItem with the value "true" switches to the first item's
      // own quantity; one such item with quantity 4 gives 4 instead of 1.
      if (first.Attributes.Custom.Any(attr => attr.Key.Equals("HybridOfflineItem") && attr.Value.Equals("true")))
      {
        quantity = first.Quantity;
      }

      var deposit = first.Deposit;
      var attributes = CreateItemAttributes(items);
      var messages = CreateItemMessages(items);
      // The deposit price is the first item's deposit price times quantity, so 0.25 with three
      // items gives 0.75; a null deposit stays null.
      var item = new ViewItem(
        basketView,
        first,
        id,
        first.Barcode,
        quantity,
        first.ShortDescription,
        first.LongDescription,
        first.Department,
        first.UnitPrice,
        Price.Sum(items.Select(i => i.Price)),
        attributes,
        deposit != null ? new Deposit(deposit.ShortDescription, first.Deposit.LongDescription, first.Deposit.Price * quantity) : deposit,
        messages,
        first.AvailablePromotions,
        first.ActivatedPromotions,
        first.AdditionalInfo,
        container);
      
      return item;
    } 

    private static ItemAttributes CreateItemAttributes(IEnumerable<Item> items)
    {
      var first = items.First().Attributes;
      // Keeps the largest AgeRequired in the group; all other attributes come from the first item.
      var ageRequired = items.Max(item => item.Attributes.AgeRequired);

      return new ItemAttributes(ageRequired, first.UpdateQuantityAllowed, first.RemoveAllowed, first.AskQuantity, first.ScaledPriceCode, first.CountItem, first.Custom);
    }

    private static IReadOnlyDictionary<int, ItemMessage> CreateItemMessages(IEnumerable<Item> items)
    {
      var uniqueMessages = new Dictionary<int, ItemMessage>();

      foreach (var messages in items.Where(i => i.Messages.Count > 0).Select(i => i.Messages))
      {
        // Items are scanned in order and only keys not seen before are added, so the first message
        // for each key wins.
        uniqueMessages = uniqueMessages.Concat(messages.Where(m => !uniqueMessages.Keys.Contains(m.Key))).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
      }

      return uniqueMessages;
    }
  }
}
