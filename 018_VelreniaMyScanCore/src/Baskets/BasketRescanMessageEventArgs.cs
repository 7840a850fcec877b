/*
 * Event data for a basket rescan message that carries PosRescanBarcode; a null barcode throws, but
 * an empty one is accepted.
 */
using System;

namespace Velrenia.MyScan.Core.Baskets
{
    public sealed class BasketRescanMessageEventArgs : BasketEventArgs
    {
        internal BasketRescanMessageEventArgs(IBasket basket, string posRescanBarcode) : base(basket)
        {
            PosRescanBarcode = posRescanBarcode ?? throw new ArgumentNullException(nameof(posRescanBarcode));
        }

        public string PosRescanBarcode { get; }
    }
}
