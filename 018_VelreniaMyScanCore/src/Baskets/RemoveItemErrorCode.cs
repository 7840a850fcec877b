namespace Velrenia.MyScan.Core.Baskets
{
    public enum RemoveItemErrorCode
    {
        BasketNotFound = 0,
        ItemNotFound,
        NoItemBarcode,
        Other,

        /// <summary>
        /// Removal not allowed in current company setup.
        /// </summary>
        RemovalNotAllowed,
        ServiceUnavailable,

        /// <summary>
        /// Basket is cancelled.
        /// </summary>
        BasketCancelled = 6
    }
}
