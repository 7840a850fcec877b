using System;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Stellt Event-Args der Warenkorb bereit.
    /// </summary>
    public abstract class BasketEventArgs : EventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        protected BasketEventArgs(IBasket basket)
        {
            Basket = basket ?? throw new ArgumentNullException(nameof(basket));
        }

        /// <summary>
        ///  Ruft der Warenkorb ab.
        /// </summary>
        public IBasket Basket { get; }
    }
}
