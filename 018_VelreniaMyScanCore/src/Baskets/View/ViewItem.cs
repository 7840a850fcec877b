/*
 * A basket item as a view shows it: all the AbstractItem values, plus an optional container, the
 * view it belongs to and the basket Item it was built from. The base checks run first, then
 * mainItem and view must be non-null. ViewItemFactory builds these from groups of items.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Baskets.View
{
  public sealed class ViewItem : AbstractItem
  {
    internal ViewItem(
      IBasketView view,
      Item mainItem,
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
      AdditionalItemInfo additionalItemInfo,
      Container container)
      : base(
        id,
        barcode,
        quantity,
        shortDescription,
        longDescription,
        department,
        unitPrice,
        price,
        attributes,
        deposit,
        messages,
        availablePromotions,
        activatedPromotions,
        additionalItemInfo)
    {
      // Container may be null; it is assigned before the checks, which then throw for a missing
      // main item or view.
      Container = container;
      MainItem = mainItem ?? throw new ArgumentNullException(nameof(mainItem));
      View = view ?? throw new ArgumentNullException(nameof(view));
    }

    public Container Container { get; }

    internal IBasketView View { get; }

    internal Item MainItem { get; }
  }
}
