/*
 * Holds one price entry: record type, price line, amount in cents, priority.
 */
namespace Selfscan.Providers.ItemProviders.Entities
{
    public sealed class PriceData
    {
        public PriceRecordType PriceType { get; set; }

        public string PriceLine { get; set; }

        public int PriceCents { get; set; }

        public int Priority { get; set; }
    }
}
