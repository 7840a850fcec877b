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
    DiscountTypeMessage
  }
}
