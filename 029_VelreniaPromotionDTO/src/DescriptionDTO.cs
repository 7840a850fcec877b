/*
 * Holds a language, a type and the text as strings, serialized as the XML type Description in the
 * empty namespace.
 */
namespace Velrenia.Promotion.DTO
{
    using System.Xml.Serialization;

    [XmlType("Description", Namespace = "")]
    public class DescriptionDTO
    {
        public string Language { get; set; }

        public string Type { get; set; }

        public string Description { get; set; }

        public DescriptionDTO()
        {
        }
    }
}
