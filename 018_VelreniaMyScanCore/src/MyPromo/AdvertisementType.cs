namespace Velrenia.MyScan.Core.MyPromo
{
    /// <summary>
    /// General purose which the media is part of.
    /// </summary>
    public enum AdvertisementType
    {
        /// <summary>
        /// Promotion which is activated (in basket).
        /// </summary>
        ActivatedPromotion = 0,

        /// <summary>
        /// Promotion which is available.
        /// </summary>
        AvailablePromotion = 1,

        /// <summary>
        /// From specific selfscanservice event.
        /// </summary>
        SelfscanEvent = 2,

        /// <summary>
        /// Specific item media.
        /// </summary>
        ItemMedia = 3,

        /// <summary>
        /// Specific reference to where the image might be found in the item details.
        /// </summary>
        ItemReference = 4,

        /// <summary>
        /// Is specific to a part of the user interface, which requested the media.
        /// This should be unique for each part of the user interface.
        /// </summary>
        Context = 5,

        /// <summary>
        /// Media of a product in the catalog.
        /// </summary>
        CatalogProduct,

        /// <summary>
        /// System media, not bound to an item or a promotion.
        /// </summary>
        TotalSystemPromotion
    }
}
