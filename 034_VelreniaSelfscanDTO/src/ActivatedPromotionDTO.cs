using System.Xml.Serialization;

namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    ///     Promotion activated by the customer
    /// </summary>
    [System.Serializable]
    public sealed class ActivatedPromotionDTO
    {
        /// <summary>
        ///     The promotion activated
        /// </summary>
        public PromotionDTO Promotion { get; set; }

        /// <summary>
        ///     Number of times customer activated promotion
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        ///     Discount given offered by this promotion
        /// </summary>
        public decimal Discount { get; set; }

        /// <summary>
        ///     Points earned from this promotion
        /// </summary>
        public int Points { get; set; }

        /// <summary>
        ///     List of tokens associated with this activated promotion
        /// </summary>
        [XmlArrayItem(ElementName = "ActivationToken")]
        public string[] ActivationTokens { get; set; }
    }
}
