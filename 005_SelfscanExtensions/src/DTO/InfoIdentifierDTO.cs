/*
 * Converts an InfoIdentifier to and from a serializable form whose Type is a string name instead
 * of the enum. SetValues fills the DTO from an identifier, and CreateObject rebuilds one from the
 * two properties.
 */
namespace Selfscan.Extensions.DTO
{
  using System;

  using VELRENIA.Serialization;

  #region class(es)

  /// <summary>
  /// Data transfer object for <see cref="InfoIdentifier"/>.
  /// </summary>
  public sealed class InfoIdentifierDTO : DataTransferObject<InfoIdentifier>
  {
    /// <summary>
    /// Registers the enum-to-name pairs that MapFrom in SetValues and MapTo in CreateObject use to
    /// translate Type.
    /// </summary>
    public InfoIdentifierDTO()
    {
      this.Map(InfoIdentifierType.AgeRequirement, "AgeRequirement");
      this.Map(InfoIdentifierType.ApplicationState, "ApplicationState");
      this.Map(InfoIdentifierType.Barcode, "Barcode");
      this.Map(InfoIdentifierType.Department, "Department");
      this.Map(InfoIdentifierType.HitPromotionReferenceId, "HitPromotionReferenceId");
      this.Map(InfoIdentifierType.ItemDatabaseId, "ItemDatabaseId");
      this.Map(InfoIdentifierType.ItemMessage, "ItemMessage");
      this.Map(InfoIdentifierType.ItemPrice, "ItemPrice");
      this.Map(InfoIdentifierType.ItemReferenceId, "ItemReferenceId");
      this.Map(InfoIdentifierType.None, "None");
      this.Map(InfoIdentifierType.PossiblePromotionReferenceId, "PossiblePromotionReferenceId");
      this.Map(InfoIdentifierType.PromotionReferenceId, "PromotionReferenceId");
      this.Map(InfoIdentifierType.PromotionTag, "PromotionTag");
    }

    public String Type { get; set; }

    public string Value { get; set; }
    protected override void SetValues(InfoIdentifier @object)
    {
      this.Type = MapFrom(@object.Type);
      this.Value = @object.Value;
    }
    public override InfoIdentifier CreateObject()
    {
      // Value passes through unchanged; only Type goes through the name mapping.
      return new InfoIdentifier(this.MapTo<InfoIdentifierType>(this.Type), this.Value);
    }
  }
  #endregion
}
