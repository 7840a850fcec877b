using System.Collections.Generic;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Represents an activated promotion.
    /// </summary>
    public sealed class ActivatedPromotion
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivatedPromotion"/> class.
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="count"></param>
        /// <param name="discount"></param>
        /// <param name="points"></param>
        /// <param name="activationTokens"></param>
        public ActivatedPromotion(Promotion promotion, int count, decimal discount, int points, IEnumerable<string> activationTokens)
        {
            this.Promotion = promotion;
            this.Count = count;
            this.Discount = discount;
            this.Points = points;
            this.ActivationTokens = new List<string>(activationTokens).AsReadOnly();
        }

        /// <summary>
        /// Gets the associate promotion.
        /// </summary>
        public Promotion Promotion { get; private set; }

        /// <summary>
        /// Gets the count.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Gets the discount.
        /// </summary>
        public decimal Discount { get; private set; }

        /// <summary>
        /// Gets the points.
        /// </summary>
        public int Points { get; private set; }

        /// <summary>
        /// Gets the activation tokens.
        /// </summary>
        public IList<string> ActivationTokens { get; private set; }
    }
}
