namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    ///     Additional information about an item
    /// </summary>
    public class AdditionalInformationDto
    {
        /// <summary>
        /// Allergy information
        /// </summary>
        public string AllergyInformation { get; set; }

        /// <summary>
        /// Nutritional content
        /// </summary>
        public string NutritionalInformation { get; set; }

        /// <summary>
        /// Detailed Description of an item
        /// </summary>
        public string DetailedItemDescription { get; set; }

        /// <summary>
        ///     Any other free text related to the item
        /// </summary>
        public string AdditionalItemInfo { get; set; }
    }
}
