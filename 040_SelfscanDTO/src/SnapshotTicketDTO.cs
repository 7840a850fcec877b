using System.Xml.Serialization;

namespace Selfscan.DTO
{
    /// <summary>
    /// Snapshot of a ticket: scan records and ticket-level promotions, each array inside its own
    /// wrapper element.
    /// </summary>
    public sealed class SnapshotTicketDTO
    {
        [XmlArrayItem("ScanRecord")]
        public SnapshotRecordDTO[] ScanRecords { get; set; }

        [XmlArrayItem("Promotion")]
        public SnapshotPromotionDTO[] TicketPromotions { get; set; }
    }
}
