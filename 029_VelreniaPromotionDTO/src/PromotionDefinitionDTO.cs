/*
 * Gathers an id, a priority, a PeriodDTO and lists of descriptions, activators, results and
 * attributes into one record serialized as the XML type PromotionDefinition.
 */
namespace Velrenia.Promotion.DTO
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlType("PromotionDefinition", Namespace = "")]
    public class PromotionDefinitionDTO
    {
        public string Id { get; set; }

        public int Priority { get; set; }

        public PeriodDTO Period { get; set; }

        public List<DescriptionDTO> Descriptions { get; set; }

        /// <summary>
        /// Stored separately from Activators; nothing here keeps it equal to that list's count.
        /// </summary>
        public int NumberOfActivators { get; set; }

        public List<ActivatorDTO> Activators { get; set; }

        public List<ResultDTO> Results { get; set; }

        public List<AttributeValueDTO> Attributes { get; set; }

        /// <summary>
        /// Three lists start empty; Attributes and Period stay null until assigned.
        /// </summary>
        public PromotionDefinitionDTO()
        {
            this.Descriptions = new List<DescriptionDTO>();
            this.Results = new List<ResultDTO>();
            this.Activators = new List<ActivatorDTO>();
        }
    }
}
