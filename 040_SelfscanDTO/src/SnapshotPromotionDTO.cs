/*
 * Promotion applied to a snapshot, with discount, points, match id, type, value and descriptions.
 */
using System.ComponentModel;

namespace Selfscan.DTO
{
    public sealed class SnapshotPromotionDTO
    {
        [DefaultValue(0)]
        public decimal Discount { get; set; }

        [DefaultValue(0)]
        public int Points { get; set; }

        public string MatchId { get; set; }

        public string Type { get; set; }

        [DefaultValue(0)]
        public decimal Value { get; set; }

        public string PromotionId { get; set; }

        public string Description { get; set; }
        public string DetailedDescription { get; set; }

        /// <summary>
        /// ShowHint starts true, matching DefaultValue(true). Only a false value is written to XML,
        /// and a missing element leaves it true.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowHint { get; set; } = true;
    }
}
