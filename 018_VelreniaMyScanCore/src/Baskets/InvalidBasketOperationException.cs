/*
 * Thrown when an operation is not allowed in the basket's current state; the message names the
 * operation and the BasketState.
 */
namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class InvalidBasketOperationException : BasketException
    {
        public InvalidBasketOperationException(IBasket basket, string operation) : base(basket, $"The operation {operation} is invalid for basket state: {basket.BasketState}")
        {
        }
    }
}
