/*
 * Scan record extended with snapshot items, written as Item elements.
 */
using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class SnapshotRecordDTO : ScanRecordDTO
    {
        [XmlArrayItem("Item")]
        public SnapshotItemDTO[] SnapshotItems { get; set; }
    }
}
