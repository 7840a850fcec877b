/*
 * One scanned line of a ticket: item id, packaging, quantity, scan source and the scanned barcode.
 * Quantity starts at 1 in the constructor, matching DefaultValue(1). A single-unit record
 * therefore omits Quantity in XML, and reading it back leaves the constructor's 1 in place.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public class ScanRecordDTO
    {
        public ScanRecordDTO()
        {
            Quantity = 1;
        }

        public string Id { get; set; }

        public PackagingDTO Packaging { get; set; }

        [DefaultValue(1)]
        public int Quantity { get; set; }

        public string Scanned { get; set; }

        public ItemBarcodeDTO ScannedBarcode { get; set; }

        public string Source { get; set; }
    }
}
