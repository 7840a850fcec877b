using System.ComponentModel;
using System.Xml.Serialization;

namespace Velrenia.Selfscan.DTO
{
    [System.Serializable]
    public sealed class ScanEntryDTO
    {
        public ScanEntryDTO()
        {
            Quantity = 1;
        }

        /// <summary>
        ///     ID of Scan Entry (must be supplied for changes to take effect)
        /// </summary>
        public string Id { get; set; }
        

        /// <summary>
        ///     How many items in this entry
        /// </summary>
        [DefaultValue(1)]
        public int Quantity { get; set; }

        [XmlArrayItem(ElementName = "Attribute")]
        public AttributeDTO[] Attributes { get; set; }

        /// <summary>
        ///     UTC Timestamp for when scan entry was created
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        ///     Input from customer - can be barcode, product id
        /// </summary>
        public string Barcode { get; set; }

        public PackagingDTO Packaging { get; set; }
    }
}
