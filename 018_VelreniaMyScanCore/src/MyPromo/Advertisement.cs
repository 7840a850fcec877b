namespace Velrenia.MyScan.Core.MyPromo
{
    /// <summary>
    /// A media shown to the customer, e.g. for a promotion, an item or an event.
    /// </summary>
    public sealed class Advertisement
    {
        public Advertisement(string id, AdvertisementType type, AdvertisementMedia media, string promotionId, string department)
        {
            Id = id;
            Type = type;
            Media = media;
            PromotionId = promotionId;
            Department = department;
        }

        public string Id { get; }

        public AdvertisementType Type { get; }

        public AdvertisementMedia Media { get; }

        public string PromotionId { get; }

        public string Department { get; }
    }
}
