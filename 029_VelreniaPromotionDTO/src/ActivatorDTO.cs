/*
 * Holds one activator's data as a type, an operator, a quantity, an id and lists of
 * identifications and attributes, serialized as the XML type Activator in the empty namespace.
 */
namespace Velrenia.Promotion.DTO
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlType("Activator", Namespace = "")]
    public class ActivatorDTO
    {
        public string Type { get; set; }

        public string Operator { get; set; }

        public decimal Quantity { get; set; }

        public List<IdentificationDTO> Identifications { get; set; }

        public List<AttributeValueDTO> Attributes { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// Both lists start empty rather than null, so callers can add to them directly.
        /// </summary>
        public ActivatorDTO()
        {
            this.Identifications = new List<IdentificationDTO>();
            this.Attributes = new List<AttributeValueDTO>();
        }
    }
}
