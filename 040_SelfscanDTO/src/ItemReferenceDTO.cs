/*
 * Typed reference value, written to XML as element text with a type attribute.
 */
using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class ItemReferenceDTO
    {       

        [XmlAttribute("type")]
        public string Type { get; set; }
        [XmlText]
        public string Value { get; set; }
    }
}
