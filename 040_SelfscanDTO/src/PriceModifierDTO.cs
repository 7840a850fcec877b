/*
 * Price modifier with category, type and value. PricePriority is nullable, so it can be absent.
 */
using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class PriceModifierDTO
    {
        public string Category { get; set; }

        public string Type { get; set; }

        public decimal Value { get; set; }

        public int? PricePriority { get; set; }
    }
}
