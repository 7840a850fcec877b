/*
 * Name-value pair, written to XML as element text with a name attribute.
 */
using System.Xml.Serialization;

namespace Velrenia.Selfscan.DTO
{
    public sealed class AttributeDTO
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
