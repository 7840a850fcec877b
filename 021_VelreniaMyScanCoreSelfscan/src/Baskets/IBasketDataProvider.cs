namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    ///     Defines the basket data getter
    /// </summary>
    interface IBasketDataProvider
    {
        /// <summary>
        ///     Basket data
        /// </summary>
        BasketData BasketData { get; }
    }
}
