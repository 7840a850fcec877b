namespace Velrenia.Selfscan
{
    /// <summary>
    /// Defines the how an item field for <c>DescriptionX</c> should be determined.
    /// </summary>
    public enum ItemDescriptionType
    {
        /// <summary>
        /// Get description in the default language from the <see cref="Basket.Description.Language"/>.
        /// </summary>
        Default,

        /// <summary>
        /// Get short description from the <see cref="Basket.Description.Short"/> field.
        /// </summary>
        Short,

        /// <summary>
        /// Get long description from the <see cref="Basket.Description.Long"/> field.
        /// </summary>
        Long,
    }

}
