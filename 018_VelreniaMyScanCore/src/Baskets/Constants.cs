/*
 * Distinct integer codes, 0 to 5, naming which basket operation failed: add, remove or update
 * item, finish, and coupon activation or deactivation.
 */
namespace Velrenia.MyScan.Core.Baskets
{
    internal class Constants
    {
        internal const int AddItemFailedContext = 0;
        internal const int BasketFinishFailedContext = 1;
        internal const int ActivateCouponFailedContext = 2;
        internal const int DeactivateCouponFailedContext = 3;
        internal const int RemoveItemFailedContext = 4;
        internal const int UpdateItemFailedContext = 5;
    }
}
