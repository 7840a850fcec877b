using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class AttributeDTO
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
