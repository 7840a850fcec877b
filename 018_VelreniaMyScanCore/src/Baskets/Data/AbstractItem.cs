/*
 * Base for basket line items: an immutable record of identity, quantity, descriptions, price,
 * attributes, deposit, messages, promotions and extra info, all set once in the constructor. The
 * constructor checks the required values and substitutes empty defaults for optional collections,
 * so readers can enumerate promotions and read AdditionalInfo without null checks. Item and
 * ViewItem both derive from it.
 */
using System;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  public abstract class AbstractItem
  {
    internal AbstractItem(string id,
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
      Id = id ?? throw new ArgumentNullException(nameof(id));
      Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));

      // Zero or negative quantities throw; 1 is the smallest quantity accepted.
      if (quantity <= 0)
      {
        throw new ArgumentOutOfRangeException(nameof(quantity), "Quantity must be larger than zero");
      }

      Quantity = quantity;
      ShortDescription = shortDescription;
      LongDescription = longDescription;
      Department = department;
      UnitPrice = unitPrice;
      Price = price ?? throw new ArgumentNullException(nameof(price));
      Attributes = attributes ?? throw new ArgumentNullException(nameof(attributes));
      // Deposit, like the description strings and department, may be null; only id, barcode,
      // price, attributes and messages are required.
      Deposit = deposit;
      Messages = messages ?? throw new ArgumentNullException(nameof(messages));
      // Null promotion lists become empty arrays, and null extra info becomes
      // AdditionalItemInfo.Default(), whose texts are empty strings.
      AvailablePromotions = availablePromotions ?? new AvailablePromotion[0];
      ActivatedPromotions = activatedPromotions ?? new ActivatedPromotion[0];
      AdditionalInfo = additionalItemInfo ?? AdditionalItemInfo.Default();
    }

    public ItemAttributes Attributes { get; }

    public string Barcode { get; }
    
    public string Id { get; }

    public int Quantity { get; }

    public string Department { get; }

    public string ShortDescription { get; }

    public string LongDescription { get; }

    public decimal UnitPrice { get; }

    public Price Price { get; }

    public Deposit Deposit { get; }

    public IEnumerable<AvailablePromotion> AvailablePromotions { get; }
      
    public IEnumerable<ActivatedPromotion> ActivatedPromotions { get; }

    public IReadOnlyDictionary<int, ItemMessage> Messages { get; }

    public AdditionalItemInfo AdditionalInfo { get; } 
  }
}
