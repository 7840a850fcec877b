/*
 * Decides the display id of each item, and with it which items a ticket view shows as one line.
 * With CombineAll, all items of a product and type share a line; with CombineItems, only those that
 * Item.Equals counts as equal (same product, type, unit price, gross price and discounts); with
 * CompressMultipacks, the items of one scan entry. Otherwise each item is its own line.
 */
using System.Globalization;

namespace Velrenia.Selfscan.View.CompressionStrategies
{
    /// <summary>
    /// The compression strategy for the flags of a <see cref="Compression"/>.
    /// </summary>
    public sealed class CompressionStrategy : ICompressionStrategy
    {
        private readonly Compression compression;

        public CompressionStrategy(Compression compression)
        {
            this.compression = compression;
        }

        /// <summary>
        /// Gets the display id of the item: the compressed one, or else the item's own id.
        /// </summary>
        public string GetDisplayId(Item item)
        {
            return TryGetDisplayId(item, out string displayId) ? displayId : item.Id;
        }

        /// <summary>
        /// Gets the display id that the compression gives the item, if any.
        /// </summary>
        public bool TryGetDisplayId(Item item, out string displayId)
        {
            if (IsSet(Compression.CombineAll))
            {
                displayId = string.Join("|", item.ItemType, item.ProductId);
            }
            else if (IsSet(Compression.CombineItems))
            {
                displayId = string.Join("|", item.ItemType, item.ProductId, Format(item.UnitPrice), Format(item.Price.GrossPrice), Format(item.Price.ItemDiscount), Format(item.Price.LiquidationDiscount));
            }
            else if (IsSet(Compression.CompressMultipacks))
            {
                displayId = string.Join("|", item.ItemType, item.ScanEntry.Id);
            }
            else
            {
                displayId = null;
            }

            return displayId != null;
        }

        private bool IsSet(Compression flag)
        {
            return (this.compression & flag) == flag;
        }

        private static string Format(decimal value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
