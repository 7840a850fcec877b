/*
 * Price breakdown of a snapshot item: gross and net price, discounts by kind, item and promotion
 * points, and the applied promotions. Zero points are left out of the XML.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Selfscan.DTO
{
    public sealed class SnapshotPriceDTO
    {
        public decimal GrossPrice { get; set; }

        public decimal NetPrice { get; set; }

        [DefaultValue(0)]
        public decimal ItemDiscount { get; set; }

        [DefaultValue(0)]
        public decimal LiquidationDiscount { get; set; }

        [DefaultValue(0)]
        public decimal PromotionDiscount { get; set; }

        [DefaultValue(0)]
        public int ItemPoints { get; set; }

        [DefaultValue(0)]
        public int PromotionPoints { get; set; }

        /// <summary>
        /// Each applied promotion is written as a Promotion child inside the Promotions element.
        /// </summary>
        [XmlArrayItem("Promotion")]
        public SnapshotPromotionDTO[] Promotions { get; set; }
    }
}
