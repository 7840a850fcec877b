namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    /// Price information for an item
    /// </summary>
    [System.Serializable]
    public sealed class PriceDTO
    {
        /// <summary>
        /// This is the gross price of the item (including deposit)
        /// </summary>
        public decimal GrossPrice { get; set; }
        
        /// <summary>
        /// This is the deposit for this item inside the gross price
        /// </summary>
        public decimal Deposit { get; set; }
        
        /// <summary>
        /// This is the net price of the item (excl deposit)
        /// </summary>
        public decimal NetPrice { get; set; }
        
        /// <summary>
        /// This is the discount resulting from item activations
        /// </summary>
        public decimal ItemDiscount { get; set; }
        
        /// <summary>
        /// This is the liquidation discount inside the gross price
        /// </summary>
        public decimal LiquidationDiscount { get; set; }
        
        /// <summary>
        /// This is the discount resulting from passive promotions affecting this item
        /// </summary>
        public decimal PromotionDiscount { get; set; }
        
        /// <summary>
        /// This is the number of points for this item
        /// </summary>
        public int ItemPoints { get; set; }
        
        /// <summary>
        /// This is the number of points for any active promotions for this item
        /// </summary>
        public int PromotionPoints { get; set; }
    }
}
