using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class ItemBarcodeDTO
    {
        [XmlArrayItem("Attribute")]
        public AttributeDTO[] Attributes { get; set; }
        public string OriginalString { get; set; }
        public string Referrer { get; set; }
    }
}
