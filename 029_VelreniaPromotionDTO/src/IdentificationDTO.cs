/*
 * Type and value string pair, serialized as the XML type Identification; ActivatorDTO holds a list
 * of these.
 */
namespace Velrenia.Promotion.DTO
{
    using System.Xml.Serialization;

    [XmlType("Identification", Namespace = "")]
    public class IdentificationDTO
    {
        public string Type { get; set; }

        public string Value { get; set; }

        public IdentificationDTO()
        {
        }
    }
}
