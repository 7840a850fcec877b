namespace Selfscan.Extensions
{
  using System;

  public enum InfoIdentifierType
  {
    None,
    Barcode,
    ItemReferenceId,
    ItemMessage,
    PromotionReferenceId,
    PromotionTag,
    Department,
    AgeRequirement,
    ApplicationState,
    ItemPrice,
    PossiblePromotionReferenceId,
    HitPromotionReferenceId,

    /// <summary>
    /// This used to be the item's INTERNALID which is no longer available
    /// </summary>
    [Obsolete("This used to be the item's INTERNALID which is no longer available")]
    ItemDatabaseId,

    SelfscanEvent,
    PromotionGroupType,

    // The names that the MyScan advertisements (021) give to the identifiers above.
    ScannedCode = Barcode,
    ProductID = ItemReferenceId,
    PromotionGroupReferenceId = PromotionReferenceId,
    ActivatedPromotionGroupReferenceId = HitPromotionReferenceId,
    Event = SelfscanEvent
  }
}
