/*
 * Scanned barcode: its raw string, a referrer, and attributes written as Attribute child elements.
 */
using System.Xml.Serialization;
using Velrenia.Selfscan.DTO;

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
