/*
 * Cart quantity gate that sets and clears an updating state and answers whether quantities may
 * change.
 */
namespace Velrenia.MyScan.Shared.Services
{
    public interface IUserInteractionActivatorOnCartService
    {
        bool CanIncreaseCartItemQuantity(string itemId);

        bool CanUpdateCartItemQuantity();

        void SetIsNoLongerUpdatingCartItemQuantity();

        void SetIsUpdatingCartItemQuantity();
    }
}
