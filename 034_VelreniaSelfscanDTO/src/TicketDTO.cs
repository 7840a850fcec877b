/*
 * Holds a full ticket with its metadata, kept and removed scan entries, items, ticket-level
 * activated promotions, attributes and tags; XmlArrayItem sets the element name each array member
 * is written under.
 */
using System.Xml.Serialization;

namespace Velrenia.Selfscan.DTO
{
    [System.Serializable]
    public sealed class TicketDTO
    {
        public string Id { get; set; }

        public string Version { get; set; }

        public TicketMetaDataDTO MetaData { get; set; }

        [XmlArrayItem(ElementName = "ScanEntry")]
        public ScanEntryDTO[] ScanEntries { get; set; }
        
        /// <summary>
        /// Same item name as ScanEntries; the enclosing RemovedEntries element keeps the two lists
        /// apart.
        /// </summary>
        [XmlArrayItem(ElementName = "ScanEntry")]
        public ScanEntryDTO[] RemovedEntries { get; set; }

        [XmlArrayItem(ElementName = "Item")]
        public ItemDTO[] Items { get; set; }

        [XmlArrayItem(ElementName = "ActivatedPromotion")]
        public ActivatedPromotionDTO[] ActivatedTicketPromotions { get; set; }

        [XmlArrayItem(ElementName = "Attributes")]
        public AttributeDTO[] Attributes { get; set; }
        
        [XmlArrayItem(ElementName = "Tag")]
        public string[] Tags { get; set; }
    }
}
