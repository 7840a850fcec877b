/*
 * Converts a selfscan deposit item into a core Deposit holding its short and long descriptions and
 * its net price, and throws on a null item.
 */
using System;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    internal static class DepositMapper
    {
        public static Deposit Map(Velrenia.Selfscan.Item selfscanDepositItem)
        {
            if (selfscanDepositItem == null)
            {
                throw new ArgumentNullException(nameof(selfscanDepositItem));
            }

            // Only NetPrice is carried over from the deposit item's price.
            return new Deposit(selfscanDepositItem.ShortDescription, selfscanDepositItem.LongDescription, selfscanDepositItem.Price.NetPrice);
        }
    }
}
