/*
 * Carries an InfoItem in serializable form, with its InfoType stored as a string name and its
 * matched identifiers as nested InfoIdentifierDTO objects. SetValues copies an item into the DTO,
 * converting each part, and CreateObject reverses those steps to rebuild an InfoItem.
 */
namespace Selfscan.Extensions.DTO
{
  using System;
  using VELRENIA.Serialization;

  #region class(es)

  /// <summary>
  /// Data transfer object for <see cref="InfoItem"/>.
  /// </summary>
  public sealed class InfoItemDTO : DataTransferObject<InfoItem>
  {
    /// <summary>
    /// Registers the InfoType names used by MapFrom and MapTo; FullScreenImage and FullScreenVideo
    /// have the same enum values as AdvertisementImage and AdvertisementVideo and are not
    /// registered separately.
    /// </summary>
    public InfoItemDTO()
    {
      this.Map(InfoType.AdditionalInformation, "AdditionalInformation");
      this.Map(InfoType.AdvertisementAudio, "AdvertisementAudio");
      this.Map(InfoType.AdvertisementImage, "AdvertisementImage");
      this.Map(InfoType.AdvertisementVideo, "AdvertisementVideo");
      this.Map(InfoType.AgeRequirementMessage, "AgeRequirementMessage");
      this.Map(InfoType.AllergyInformation, "AllergyInformation");
      this.Map(InfoType.DetailedItemDescription, "DetailedItemDescription");
      this.Map(InfoType.DiscountTypeMessage, "DiscountTypeMessage");
      this.Map(InfoType.DuplicateMessage, "DuplicateMessage");
      this.Map(InfoType.Error, "Error");
      this.Map(InfoType.HardwareEffect, "HardwareEffect");
      this.Map(InfoType.ItemMessage, "ItemMessage");
      this.Map(InfoType.NutritionalInformation, "NutritionalInformation");
      this.Map(InfoType.PromotionMessage, "PromotionMessage");
    }
    /// <summary>
    /// Gets or sets the language that the information represents.
    /// </summary>
    /// <value>The language of the information or <see cref="String.Empty"/> if not language specific.</value>
    public string Language { get; set; }

    /// <summary>
    /// Nested DTOs built by SetValues; CreateObject turns them back into InfoIdentifier instances.
    /// </summary>
    public InfoIdentifierDTO[] MatchedIdentifiers { get; set; }

    public int Priority { get; set; }

    public string Tag { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="InfoType"/> of the information.
    /// </summary>
    public String Type { get; set; }

    /// <summary>
    /// Gets or sets the value of the information.
    /// </summary>
    public string Value { get; set; }
    public string Message { get; set; }
    public string Title { get; set; }
    public string Barcode { get; set; }
    
    protected override void SetValues(InfoItem @object)
    {
      this.Language = @object.Language;
      // Each matched identifier becomes its own InfoIdentifierDTO, so its identifier type is also
      // serialized by name.
      this.MatchedIdentifiers = DataTransferObject.Create<InfoIdentifier, InfoIdentifierDTO>(@object.MatchedIdentifiers);
      this.Priority = @object.Priority;
      this.Tag = @object.Tag;
      this.Type = this.MapFrom(@object.Type);
      this.Value = @object.Value;
      this.Message = @object.Message;
      this.Title = @object.Title;
      this.Barcode = @object.Barcode;
    }

    public override InfoItem CreateObject()
    {
      // The mirror of SetValues: the Type name goes back through MapTo and the nested DTOs through
      // CreateObjectArray before the nine-argument InfoItem constructor receives every copied
      // field.
      InfoType type = this.MapTo<InfoType>(this.Type);
      var ids = this.MatchedIdentifiers;
      InfoIdentifier[] mappedIds = DataTransferObject<InfoIdentifier>.CreateObjectArray(ids);
      string language = this.Language;
      string value = this.Value;
      int priority = this.Priority;
      string tag = this.Tag;
      return new InfoItem(type, mappedIds, language, value, priority, tag, this.Message, this.Title, this.Barcode);
    }
  }
  #endregion
}
