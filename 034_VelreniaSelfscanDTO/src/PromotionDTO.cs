using System.Xml.Serialization;

namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    /// Promotion offered to the customer
    /// </summary>
    [System.Serializable]
    public sealed class PromotionDTO
    {
        /// <summary>
        /// Promotion id 
        /// </summary>
        public string Id { get; set; }
        
        /// <summary>
        /// Short description of this promotion
        /// </summary>
        public string ShortDescription { get; set; }
        
        /// <summary>
        /// Long description of this promotion
        /// </summary>
        public string LongDescription { get; set; }

        /// <summary>
        /// Attributes from the backend
        /// </summary>
        [XmlArrayItem(ElementName = "Attribute")]
        public AttributeDTO[] Attributes { get; set; }
    }
}
