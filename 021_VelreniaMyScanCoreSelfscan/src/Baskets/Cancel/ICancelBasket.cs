/*
 * Cancels a basket by its id and reports success as a bool.
 */
namespace Velrenia.MyScan.Core.Selfscan.Baskets.Cancel
{
    interface ICancelBasket
    {
        bool Cancel(string basketId);
    }
}
