using System;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert das Event-Args-Ergebnis einer fehlgeschlagene Fortsetzung des Warenkorbes.
    /// </summary>
    public sealed class BasketContinueFailedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Ruft der/die Fortsetzungsdaten des Warenkorbes ab.
        /// </summary>
        public BasketContinueData BasketData { get; }

        
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketContinueFailedEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        /// <param name="basketData">Die für das Fortsetzen benötigten Daten.</param>
        internal BasketContinueFailedEventArgs(IBasket basket, BasketContinueData basketData)
            : base(basket)
        {
            BasketData = basketData ?? throw new ArgumentNullException(nameof(basketData));
        }
    }
}
