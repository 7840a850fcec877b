using System;

namespace Selfscan.Tickets.View
{
  /// <summary>
  /// Defines ways to compress the return ticket.
  /// </summary>
  [Flags]
  public enum TicketCompression
  {
    /// <summary>
    /// No compression.
    /// </summary>
    None = 0,

    /// <summary>
    /// Combine items which are within the same ticket step.
    /// </summary>
    CombineEqualItems = 1,

    /// <summary>
    /// Combines all ticket steps if there are equal steps next to each other.
    /// </summary>
    CombineEqualScanRecords = 2,

    /// <summary>
    /// Integrates item deposits into items.
    /// </summary>
    IntegrateItemDeposit = 4,

    /// <summary>
    /// Integrates container deposits into containers.
    /// </summary>
    IntegrateContainerDeposit = 8,

    /// <summary>
    /// Integrates all deposits to referring item or container.
    /// </summary>
    IntegrateDeposit = (IntegrateItemDeposit | IntegrateContainerDeposit),

    /// <summary>
    /// Integrations additional items into the items they belong to.
    /// </summary>
    IntegrateAdditionalItems = 1024,

    /// <summary>
    /// Integrates all containers into parent item.
    /// </summary>
    IntegrateContainers = 16,

    /// <summary>
    /// Combines items which are within the same ticket step and promotion.
    /// The price modifiers must also match to the price modifiers of the other items.
    /// </summary>
    CombineEqualPromotions = 32,

    /// <summary>
    /// Combines items that are loose and full containers into same step.
    /// Item in a loose step can be combined with a container in a full step,
    /// requiring that item's promotions and price modifiers match.
    /// </summary>
    CombineFullContainers = 64,

    /// <summary>
    /// Combines main items and combines items which are within the same ticket step.
    /// Require the item and price modifiers match.
    /// </summary>
    CombineAnyEqualItems = 128,

    /// <summary>
    /// Forces items with same promotion set into their own groups
    /// </summary>
    GroupPromotionSets = 256,

    CombineMultiPackItems = 512
  }
}
