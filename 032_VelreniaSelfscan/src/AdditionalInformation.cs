namespace Velrenia.Selfscan
{
    /// <summary>
    /// Additional item information obtained from external information system.
    /// </summary>
    public class AdditionalInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalInformation"/> class.
        /// </summary>
        /// <param name="additionalItemInfo">Additional item specific information.</param>
        /// <param name="detailedItemDescription">Detailed description regarding certain item.</param>
        /// <param name="nutritionalInformation">Nutritional information regarding certain item.</param>
        /// <param name="allergyInformation">Allergy information regarding certain item.</param>
        public AdditionalInformation(string additionalItemInfo, string detailedItemDescription, string nutritionalInformation, string allergyInformation)
        {
            this.AdditionalItemInfo = additionalItemInfo ?? string.Empty;
            this.DetailedItemDescription = detailedItemDescription ?? string.Empty;
            this.NutritionalInformation = nutritionalInformation ?? string.Empty;
            this.AllergyInformation = allergyInformation ?? string.Empty;
        }
        
        /// <summary>
        /// Gets the allergy information field content.
        /// </summary>
        public string AllergyInformation { get; }

        /// <summary>
        /// Gets the nutritional information field content.
        /// </summary>
        public string NutritionalInformation { get; }

        /// <summary>
        /// Gets the detailed description field content.
        /// </summary>
        public string DetailedItemDescription { get; }

        /// <summary>
        /// Gets the additional item info field content.
        /// </summary>
        public string AdditionalItemInfo { get; }

        /// <summary>
        /// Gets a non-null object with empty strings.
        /// </summary>
        /// <returns>A default initialized instance.</returns>
        public static AdditionalInformation Default()
        {
            return new AdditionalInformation(null, null, null, null);
        }
    }
}
