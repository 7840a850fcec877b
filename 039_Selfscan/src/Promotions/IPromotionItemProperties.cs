using Selfscan.Attributes;

namespace Selfscan.Promotions
{
  /// <summary>
  /// Defines the properties for comuputing promotions on an item.
  /// </summary>
  public interface IPromotionItemProperties
  {
    /// <summary>
    /// Gets the item price before any promotions are computed.
    /// </summary>
    decimal PrePromotionPrice { get; }

    /// <summary>
    /// Gets the promotions attributes associated with the item.
    /// </summary>
    ItemAttributeCollection Attributes { get; }

    /// <summary>
    /// Gets the department of the item.
    /// </summary>
    string Department { get; }

    /// <summary>
    /// Gets the reference ID of the item.
    /// </summary>
    string ReferenceId { get; }

    /// <summary>
    /// Gets the identity of the item.
    /// </summary>
    string Identity { get; }

    /// <summary>
    /// Gets the types of promotions the item participates in.
    /// </summary>
    PromotionTypes ParticipateInPromotions { get; }

    /// <summary>
    /// Gets the promotion types that can count towards a promotion price reduction subtotal.
    /// </summary>
    PromotionTypes CountTowardsSubtotalFor { get; }
  }
}
