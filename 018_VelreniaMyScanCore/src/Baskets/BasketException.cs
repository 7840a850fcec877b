using Velrenia.MyScan.Core.Exceptions;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert die Ausnahmeklasse des Warenkorbes.
    /// </summary>
    public class BasketException : MyScanException
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketException"/> Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        /// <param name="message">Die Fehlermeldung.</param>
        public BasketException(IBasket basket, string message) 
            : base(message)
        {
            Basket = basket;
        }

        /// <summary>
        ///  Ruft der Warenkorb ab.
        /// </summary>
        public IBasket Basket { get; }
    }
}
