/*
 * Ticket whose scan records appear as repeated ScanRecord elements with no wrapper element.
 */
using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class TicketDTO
    {
        [XmlElement("ScanRecord")]
        public ScanRecordDTO[] ScanRecords { get; set; }
    }
}
