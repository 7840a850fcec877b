using System;
using Velrenia.MyScan.Core.Barcodes;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert argumente des Warenkorb beenden benötigt.
    /// </summary>
    public sealed class BasketFinishRequiredEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketFinishRequiredEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        /// <param name="finishBasketBarcode">Der Finish Basket Barcode.</param>
        internal BasketFinishRequiredEventArgs(IBasket basket, FinishBasketBarcode finishBasketBarcode)
            : base(basket)
        {
            FinishBasketBarcode = finishBasketBarcode
                                  ?? throw new ArgumentNullException(nameof(finishBasketBarcode));
        }

        /// <summary>
        /// Ruft den Finish Basket Barcode ab.
        /// </summary>
        public FinishBasketBarcode FinishBasketBarcode { get; }
    }
}
