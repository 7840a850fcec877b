namespace Selfscan.Extensions
{
    public enum InfoType
  {
    AdditionalInformation,    
    AllergyInformation,
    NutritionalInformation,
    AgeRequirementMessage,
    PromotionMessage,
    ItemMessage,
    DetailedItemDescription,    
    AdvertisementImage,
    AdvertisementVideo,
    AdvertisementAudio,
    DuplicateMessage,
    Error,
    HardwareEffect,
    DiscountTypeMessage,
    Unknown,

    /// <summary>
    /// The name the MyScan advertisements give to <see cref="AdvertisementImage"/>.
    /// </summary>
    FullScreenImage = AdvertisementImage,

    /// <summary>
    /// The name the MyScan advertisements give to <see cref="AdvertisementVideo"/>.
    /// </summary>
    FullScreenVideo = AdvertisementVideo
  }
}
