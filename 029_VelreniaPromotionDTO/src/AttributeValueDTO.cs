/*
 * Name and value string pair, serialized as the XML type AttributeValue; activators and promotion
 * definitions hold lists of these.
 */
namespace Velrenia.Promotion.DTO
{
    using System.Xml.Serialization;

    [XmlType("AttributeValue", Namespace = "")]
    public class AttributeValueDTO
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public AttributeValueDTO()
        {
        }
    }
}
