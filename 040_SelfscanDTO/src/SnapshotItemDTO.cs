/*
 * Item snapshot: its price breakdown, item type and short and long descriptions.
 */
namespace Selfscan.DTO
{
    public sealed class SnapshotItemDTO
    {
        public SnapshotPriceDTO Price { get; set; }

        public string ItemType { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }
    }
}
